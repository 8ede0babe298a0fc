/*
 * Reads a JSON response file in two steps. GetCommandType checks that the top level holds a
 * command entry and turns it into a CLICommand, then GetParameters deserializes the same JSON text
 * into the argument type for that command. Server install takes an extra pass that reads the
 * instance type first and then rereads the text as the matching derived arguments.
 */
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Argument.DaldevelGateway;
using SOLROTIA.Console.Common.Business.Instance.Enums;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Extensions;
using Daldevel.RemoteDesktopManager.Properties;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SOLROTIA.Console.UI.Helper;

public static class ResponseFileHelper
{
	public static CLICommand GetCommandType( string file, out string processedFile )
	{
		// Every top-level value becomes its ToString text, so {"command":"x","port":443} yields
		// command "x" and port "443".
		var jsonFileData = JsonToDictionary( file );

		if( !jsonFileData.TryGetValue( "command", out string? commandTmp ) )
		{
			// A file without a command key, or one whose JSON is the literal null, fails here with
			// the invalid-format message.
			throw new Exception( MsgResources.InvalidFileFormat );
		}

		// The output is the input text unchanged, ready to pass to GetParameters.
		processedFile = file;

		return commandTmp.FromCommandName();
	}

	public static SOLROTIACommandArguments? GetParameters( CLICommand commandType, string processedFile )
	{
		// Some commands share a type: gateway install and edit both read
		// InstallDaldevelGatewayArguments, and standalone scheduler install and update both read
		// InstallSchedulerStandaloneArguments. Commands not listed return null.
		return commandType switch
		{
			CLICommand.ServerInstall => GetInstallArguments( processedFile ),
			CLICommand.ServerUpdate => JsonConvert.DeserializeObject<UpgradeArguments>( processedFile ),
			CLICommand.ServerKeysImport => JsonConvert.DeserializeObject<ImportKeysArguments>( processedFile ),
			CLICommand.ServerKeysExport => JsonConvert.DeserializeObject<ExportKeysArguments>( processedFile ),
			CLICommand.ServerKeysRegenerate => JsonConvert.DeserializeObject<RegenerateKeysArguments>( processedFile ),
			CLICommand.SchedulerInstall => JsonConvert.DeserializeObject<InstallSchedulerArguments>( processedFile ),
			CLICommand.DaldevelGatewayInstall => JsonConvert.DeserializeObject<InstallDaldevelGatewayArguments>( processedFile ),
			CLICommand.DaldevelGatewayUpdate => JsonConvert.DeserializeObject<InstallMsiDaldevelGatewayArguments>( processedFile ),
			CLICommand.DaldevelGatewayEdit => JsonConvert.DeserializeObject<InstallDaldevelGatewayArguments>( processedFile ),
			CLICommand.DaldevelGatewayInstallSideBySide => JsonConvert.DeserializeObject<InstallDaldevelGatewaySideBySideArguments>( processedFile ),
			CLICommand.SchedulerInstallStandalone => JsonConvert.DeserializeObject<InstallSchedulerStandaloneArguments>( processedFile ),
			CLICommand.SchedulerUpdateStandalone => JsonConvert.DeserializeObject<InstallSchedulerStandaloneArguments>( processedFile ),
			CLICommand.ServerInstallBasic => JsonConvert.DeserializeObject<InstallArguments>( processedFile ),
			_ => null
		};
	}

	private static SOLROTIACommandArguments? GetInstallArguments( string processedFile )
	{
		// This first read only needs InstanceType to pick the concrete type to read next.
		var commandArguments = JsonConvert.DeserializeObject<SOLROTIACommandArguments>( processedFile );

		if( commandArguments == null )
		{
			return null;
		}

		if( commandArguments.InstanceType == InstanceType.Kestrel )
		{
			// The file does not hold KestrelInstallation: its instance type says it, as the Kestrel
			// install's defaults do, so the install runs the Kestrel action.
			var kestrelArguments = JsonConvert.DeserializeObject<KestrelAdvancedInstallArguments>( processedFile );
			kestrelArguments.KestrelInstallation = true;
			return kestrelArguments;
		}

		// Instance types other than IIS and Kestrel keep the base arguments from the first read.
		return commandArguments.InstanceType switch
		{
			InstanceType.IIS => JsonConvert.DeserializeObject<InstallArguments>( processedFile ),
			_ => commandArguments
		};
	}

	private static Dictionary<string, string?> JsonToDictionary( string json )
	{
		// Nested objects and arrays turn into their JSON text, and JSON null values stay null in
		// the dictionary.
		var envDict = JsonConvert.DeserializeObject<Dictionary<string, object>>( json )?.Select( o => new KeyValuePair<string, string?>( o.Key, o.Value?.ToString() ) );
		// JSON text that deserializes to null gives an empty dictionary rather than null.
		return envDict?.ToDictionary( pair => pair.Key, pair => pair.Value ) ?? new Dictionary<string, string?>();
	}
}
