using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Instance.InstanceDetail;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;
using Daldevel.Utils;
using Microsoft.Web.Administration;

namespace SOLROTIA.Console.Common.Business.Helper.IIS;

/// <summary>
///Iis helper for solrotia
/// </summary>
public class SolrotiaIISHelper
{
    private const string SEPARATOR = "/";

    public SolrotiaIISHelper( ILogger logger )
    {
        Logger = logger;
        IISHelper = new IISHelper();
    }

    private IISHelper IISHelper { get; }

    private ILogger Logger { get; }

    /// <summary>
    /// Returns all Solrotia instances
    /// </summary>
    public IEnumerable<IWebApp> GetAllSolrotiaWebApps()
    {
        // Passing null for the site name lists every site.
        foreach ( Site site in GetSites( null ) )
        {
            foreach ( Application app in site.Applications )
            {
                VirtualDirectory vd = app.VirtualDirectories.FirstOrDefault( vd => vd.Path == "/" );

                // An application counts as an instance only when its root folder yields DLL
                // properties.
                if ( vd != null && IsSolrotiaApp( vd.PhysicalPath ) )
                {
                    yield return new WebApp( Logger )
                    {
                        ApplicationPoolName = app.ApplicationPoolName,
                        PhysicalPath = vd.PhysicalPath,
                        WebSiteName = site.Name,
                        WebApplicationName = app.Path
                    };
                }
            }
        }
    }

    /// <summary>
    /// Throws SolrotiaException when no match is found or the match is not a product folder.
    /// </summary>
    public IWebApp GetSolrotiaWebApp( string id )
    {
        ( Site site, Application app, VirtualDirectory vd ) = FindSolrotiaWebApp( id );

        return new WebApp( Logger )
        {
            ApplicationPoolName = app.ApplicationPoolName,
            PhysicalPath = vd.PhysicalPath,
            WebSiteName = site.Name,
            WebApplicationName = app.Path
        };
    }

    private static ( Site site, Application app, VirtualDirectory vd ) FindSolrotiaWebAppWithAppName( Site[] sites, string appName )
    {
        if ( sites == null || string.IsNullOrWhiteSpace( appName ) )
        {
            //No sites found
            return ( null, null, null );
        }

        Site foundSite = null;
        Application foundApp = null;

        foreach ( Site site in sites )
        {
            Application app = site.Applications.FirstOrDefault( a => a.Path.Equals( appName, StringComparison.OrdinalIgnoreCase ) );
            if ( app != null )
            {
                // Two sites holding the same application path count as ambiguous, not as the first
                // match.
                if ( foundApp != null )
                {
                    throw new InvalidCommandArgumentException( "Ambiguous call. More than one instance match the provided name. App name : " + appName );
                }

                foundSite = site;
                foundApp = app;
            }
        }

        return ( foundSite, foundApp, GetRootVirtualDiractory( foundApp ) );
    }

    private static ( Site site, Application application, VirtualDirectory virtualDirectory ) FindSolrotiaWebAppWithPhysicalPath( IEnumerable<Site> sites, string physicalPath )
    {
        if ( sites == null || string.IsNullOrWhiteSpace( physicalPath ) )
        {
            //No sites found
            return ( null, null, null );
        }

        VirtualDirectory foundVirtualDirectory = null;
        Application foundApp = null;
        Site foundSite = null;

        foreach ( Site site in sites )
        {
            foreach ( Application app in site.Applications )
            {
                VirtualDirectory vd = GetRootVirtualDiractory( app );

                // Compared after normalising the folder, so relative paths or differently written
                // paths match the full path from SplitId.
                if ( FileUtils.GetFullPath( vd.PhysicalPath ).Equals( physicalPath, StringComparison.OrdinalIgnoreCase ) )
                {
                    if ( foundApp != null )
                    {
                        throw new InvalidCommandArgumentException( "Ambiguous call. More than one instance match the provided name. PhysicalPath : " + physicalPath );
                    }

                    foundApp = app;
                    foundSite = site;
                    foundVirtualDirectory = vd;
                }
            }
        }

        return ( foundSite, foundApp, foundVirtualDirectory );
    }

    private static ( Site site, Application app, VirtualDirectory vd ) FindSolrotiaWebAppWithWebSiteName( Site[] sites, string siteName )
    {
        if ( sites == null || string.IsNullOrWhiteSpace( siteName ) )
        {
            //No sites found
            return ( null, null, null );
        }

        Site site = sites.FirstOrDefault( s => s.Name.Equals( siteName, StringComparison.OrdinalIgnoreCase ) );
        // Only the site's root application ("/") counts as a match here.
        Application app = site?.Applications.FirstOrDefault( a => a.Path == "/" );

        if ( site == null || app == null )
        {
            return ( null, null, null );
        }

        return ( site, app, GetRootVirtualDiractory( app ) );
    }

    private static string GetFullPath( string path )
    {
        if ( !string.IsNullOrWhiteSpace( path ) )
        {
            return FileUtils.GetFullPath( path );
        }

        // An empty path means the current directory, so a call with no id looks for the instance
        // it is run from.
        return Directory.GetCurrentDirectory();
    }

    private static VirtualDirectory GetRootVirtualDiractory( Application app )
    {
        if ( app == null )
        {
            return null;
        }

        return app.VirtualDirectories.FirstOrDefault( v => v.Path == "/" );
    }

    private static bool IsSolrotiaApp( string physicalPath )
    {
        return SolrotiaDllProperties.GetSolrotiaDllProperties( physicalPath ) != null;
    }

    /// <summary>
    /// Tries the application name, then the physical path, then the whole id as a site name; the
    /// first match wins.
    /// </summary>
    private ( Site site, Application app, VirtualDirectory vd ) FindSolrotiaWebApp( string id )
    {
        ( string siteName, string appName, string physicalPath ) = SplitId( id );

        Site[] sites = GetSites( siteName );

        ( Site foundSite, Application foundApp, VirtualDirectory foundVirtualDirectory ) = FindSolrotiaWebAppWithAppName( sites, appName );

        if ( foundApp == null )
        {
            ( foundSite, foundApp, foundVirtualDirectory ) = FindSolrotiaWebAppWithPhysicalPath( sites, physicalPath );
        }

        if ( foundApp == null )
        {
            ( foundSite, foundApp, foundVirtualDirectory ) = FindSolrotiaWebAppWithWebSiteName( sites, id );
        }

        if ( foundApp == null )
        {
            throw new SolrotiaException( $"Could not find Web app. Id : {id}, Physical Path: {physicalPath}" );
        }


        if ( !IsSolrotiaApp( foundVirtualDirectory.PhysicalPath ) )
        {
            throw new SolrotiaException( $"Web app is not a Northwind Server. Id : {id}, Physical Path: {foundVirtualDirectory.PhysicalPath}" );
        }

        return ( foundSite, foundApp, foundVirtualDirectory );
    }

    private Site[] GetSites( string siteName )
    {
        Site[] sites = IISHelper.GetSites();

        if ( string.IsNullOrWhiteSpace( siteName ) )
        {
            return sites;
        }

        return sites.Where( s => s.Name.Equals( siteName, StringComparison.OrdinalIgnoreCase ) ).ToArray();
    }

    /// <summary>
    /// Example: "Default/App" gives ("Default", "/App", null); "C:\\x" gives only a full path;
    /// "App" gives ("", "/App", full path of "App").
    /// </summary>
    private ( string siteName, string appName, string physicalPath ) SplitId( string id )
    {
        //Nothing special
        if ( string.IsNullOrWhiteSpace( id ) )
        {
            return ( null, null, GetFullPath( id ) );
        }

        //The first string is always the website name but on .net core /mysite/myapp maps to /myapp
        // An existing folder is a physical path, even where the folder separator is also "/".
        if ( id.Contains( SEPARATOR ) && !Directory.Exists( id ) )
        {
            string[] splitedName = id.Split( SEPARATOR.ToCharArray() );

            // Anything after a second separator is dropped, so "a/b/c" resolves to site "a" and
            // app "/b".
            return ( splitedName[0], SEPARATOR + splitedName[1], null );
        }

        if ( id.Contains( Path.DirectorySeparatorChar ) )
        {
            // An empty site name makes GetSites return every site.
            return ( string.Empty, string.Empty, GetFullPath( id ) );
        }

        return ( string.Empty, SEPARATOR + id, GetFullPath( id ) );
    }
}
