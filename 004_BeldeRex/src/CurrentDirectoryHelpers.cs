using System;
using System.IO;

namespace BeldeRex
{
    /// <summary>
    /// Points the current directory at the application's folder. Under in-process IIS hosting
    /// (ASP.NET Core 2.2 before 2.2.2) the process started in the IIS folder, and files read
    /// relative to the current directory were not found: Business.AppConfig.AppConfiguration reads
    /// appsettings.json from there, and the build copies it next to the application.
    /// </summary>
    internal class CurrentDirectoryHelpers
    {
        public static void SetCurrentDirectory()
        {
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
        }
    }
}
