/*
 * Defines the server calls the command-line client makes, each as a relative path passed to the
 * RestClient helpers: deleting a user, reading and writing recording-server settings, login and
 * logout, saving an application user, and checking the server address. Login copies the token the
 * server returns into TokenId, so every call after a successful login sends that token.
 */
using System;
using System.Reflection;

using Newtonsoft.Json.Linq;

using Daldevel.Server.ApiWrapper;

using SOLROTIA.Cli.ApiWrapper.Models;
using SOLROTIA.Cli.ApiWrapper.Models.Results;

namespace SOLROTIA.Cli.ApiWrapper
{
	public class CliApiWrapper : RestClient
	{
		public CliApiWrapper(string baseAddress, Guid tokenId) : base(baseAddress, tokenId)
		{
		}

		public DeleteInfoEntity DeleteUser(Guid userId)
		{
			string apiUrl = $"security/userinfo/delete/{userId}";

			return DeleteRequest(apiUrl);
		}

		public InfoDataEntity<RecordingServerSettings> GetRecordingServerSettings()
		{
			return GetInfoDataRequest<RecordingServerSettings>("settings/recordingserver");
		}

		/// <summary>
		/// The body is {"userName": ..., "LoginParameters": {...}}. The nested object is built by
		/// JObject.FromObject, which keeps the model's own property names. The client's token
		/// changes only when the reply carries Data.
		/// </summary>
		public InfoDataEntity<LoginEntity> Login(string userName, string password)
		{
			JObject loginParametesJObject = JObject.FromObject(new LoginParameters()
			{
				Password = password,
				Client = "Cli",
				Platform = "Windows",
				Version = Assembly.GetEntryAssembly().GetName().Version.ToString()
			});

			JObject loginParametersWithUserName = new JObject
			{
				{ "userName", userName },
				{ "LoginParameters", loginParametesJObject }
			};

			var result = GetInfoDataFromBodyRequest<JObject, LoginEntity>("/login/partial/", loginParametersWithUserName);
			if (result.Data != null)
			{
				TokenId = result.Data.TokenId;
			}

			return result;
		}

		public SaveInfoEntity Logout()
		{
			// The string reply is wrapped into a SaveInfoEntity through that type's constructor.
			return new SaveInfoEntity(GetInfoDataRequest<string>("/logout"));
		}

		public InfoDataEntity<UserEntity> SaveApplicationUser(ApplicationUser applicationUser)
		{
			var applicationUserJObject = GenerateApplicationUserJson(applicationUser.Key, applicationUser.Name, applicationUser.Secret, applicationUser.CanSaveRecordings);

			// Sent as a PUT with csToXml=true in the query string; the reply holds the saved
			// user's key.
			return PutRequest<JObject, InfoDataEntity<UserEntity>>("security/user/application/save?csToXml=true", applicationUserJObject);
		}

		public SaveInfoEntity SetRecordingServerSettings(RecordingServerSettings settings)
		{
			return PutRequest("settings/recordingserver", settings);
		}

		/// <summary>
		/// The address is valid when the server answers its information request; an address that
		/// does not answer throws.
		/// </summary>
		public bool ValidateUrl()
		{
			// A reply that is not JSON comes back as a WebApiRedirectToLogin result, so the method
			// returns false rather than throwing.
			return GetInfoDataRequest<ServerInformation>("server/information")?.IsSuccessful ?? false;
		}

		/// <summary>
		/// Builds a user with every right false except isEnabled and canSaveRecordings. The key
		/// becomes the user name, name fills both the full name and the last name, and secret
		/// becomes the password.
		/// </summary>
		private JObject GenerateApplicationUserJson(string key, string name, string secret, bool canSaveRcordings)
		{
			var applicationUserJObject = new JObject
			{
				{ "sendEmailInvite", false },
				{ "userAccount", new JObject
					{
						{ "password", secret },
						{ "fullName", name }
					}
				},
				{ "userProfile", new JObject
					{
						{ "lastName", name }
					}
				},
				{ "userSecurity", new JObject
					{
						{ "customSecurityEntity", new JObject
							{
								{ "allowDragAndDrop", false },
								{ "allowRevealPassword", false },
								{ "canExport", false },
								{ "canImport", false },
								{ "canMove", false },
								{ "canViewDetails", false },
								{ "canViewGlobalLogs", false },
								{ "canViewInformations", false },
								{ "denyAddInRoot", false },
								{ "canSaveRecordings", canSaveRcordings }
							}
						},
						{ "userLicenceType", 0 },
						{ "authenticationType", 9 },
						{ "canAdd", false },
						{ "canDelete", false },
						{ "canEdit", false },
						{ "hasAccessLauncher", false },
						{ "hasAccessCli", false },
						{ "hasAccessRDM", false },
						{ "hasAccessWeb", false },
						{ "hasAccessWebLogin", false },
						{ "isAdministrator", false },
						{ "isEnabled", true },
						{ "isLockedOut", false },
						{ "name", key },
						{ "userType", 0 }
					}
				}
			};

			return applicationUserJObject;
		}
	}
}
