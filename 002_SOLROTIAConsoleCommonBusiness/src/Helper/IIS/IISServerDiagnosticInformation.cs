/*
 * Two plain data holders: IIS feature-delegation flags settable only within this assembly, and a
 * name/value pair.
 */
using Microsoft.Web.Administration;
using System;

namespace SOLROTIA.Console.Common.Business.Helper.IIS;

public class IISServerDiagnosticInformation
{
   public bool AllowAnonymousAuthenticationFeatureDelegation { get; internal set; }
   public bool AllowWindowsAuthenticationFeatureDelegation { get; internal set; }
}

public class WebConfigItem
{
   public string Name { get; set; }
   public string Value { get; set; }
}
