/*
 * Holds a read-only snapshot of one IIS application pool's settings and state. Every setter is
 * internal, so the values are filled inside this assembly and callers can only read them.
 */
using System;
using Microsoft.Web.Administration;

namespace SOLROTIA.Console.Common.Business.Helper.IIS;

public class ApplicationPoolDiagnostic
{
    public bool Enable32BitApplication { get; internal set; }
    public ProcessModelIdentityType IdentityType { get; internal set; }
    public TimeSpan IdleTimeout { get; internal set; }
    public bool LoadUserProfile { get; internal set; }
    public string Name { get; internal set; }
    public TimeSpan Recyclinginterval { get; internal set; }
    public StartMode StartMode { get; internal set; }
    public ObjectState Status { get; internal set; }
    public string Username { get; internal set; }
}
