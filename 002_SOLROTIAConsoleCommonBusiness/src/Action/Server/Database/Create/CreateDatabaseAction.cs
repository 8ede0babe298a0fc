/*
 * Creates a database by handing BaseAction an ordered chain of steps: log a start message,
 * validate the installation path, test the server connection, confirm the database does not yet
 * exist, create it, initialize its schema, then apply updates. FailedActionMessage is the text for
 * a failed run and announces a rollback; CreateDatabase receives a DeleteDatabase step as its
 * rollback.
 */
using System.Collections.Generic;
using System.Linq;
using SOLROTIA.Console.Common.Business.Action.Server.Database.Steps;
using SOLROTIA.Console.Common.Business.Action.Server.Database.Update.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps;
using SOLROTIA.Console.Common.Business.Database;
using SupportStep = SOLROTIA.Console.Common.Business.Action.Server.Database.Create.Steps;
using System;
namespace SOLROTIA.Console.Common.Business.Action.Server.Database.Create
{
	public class CreateDatabaseAction : BaseAction<DatabaseConfiguration>
	{
		public CreateDatabaseAction(DatabaseConfiguration configuration)
			: base(configuration) { }

		public override string FailedActionMessage => "Failed to create database. Initiating rollback...";

		protected override BaseTaskChainStep[] CreateSteps(DatabaseConfiguration configuration)
		{
			// The checks come before CreateDatabase, and schema initialization and update come
			// after it, because those later steps work on the database it creates.
			var steps = new List<BaseTaskChainStep>(new BaseTaskChainStep[]
			{
				new Message(configuration, "Starting to create database..."),
				new ValidateSolrotiaPath(configuration),
				new SupportStep.ValidateConnectionString(configuration),
				new ValidateDatabaseDoesntExists(configuration),
				new CreateDatabase(configuration, new DeleteDatabase(configuration)),
				new InitializeDatabaseSchema(configuration),
				new UpdateDatabase(configuration),
			});

			return steps.ToArray();
		}
	}
}
