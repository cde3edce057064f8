/*
 * Turns the launcher's raw argument array into read-only properties, all computed once in the
 * constructor. Switches match a whole argument exactly and case-sensitively, and an option's value
 * is the argument that follows its switch.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Google.Hpe.Service.Launch
{
    /// <summary>
    /// Launcher's entrypoint arguments
    /// </summary>
    public sealed class LaunchArgs
    {
        public LaunchArgs(string[] args)
        {
            RawArgs = args;
            CommandLine = string.Join(" ", args);
            IsTest = args.Contains("/test");
            IsExit = args.Contains("/exit");
            IsQuiet = args.Contains("/q");
            IsUnlock = args.Contains("/bg");
            DailyContentSync = args.Contains("/dailyContentSync");
            ApplyNewVersionResult = ParseApplyNewVersionResult(args);
            // Either /bg or /dailyContentSync alone makes the launch count as a background one.
            IsBackground = IsUnlock || DailyContentSync;
            ShowLicenses = args.Contains("/licenses");
            // SkipWhile drops everything before the first "/logs", so ElementAtOrDefault(1) is the
            // argument after it, or null when the switch is absent or last; ["/logs", " C:\x "]
            // gives "C:\x" after Trim.
            var logsArgument = args
                .SkipWhile(arg => arg != "/logs")
                .ElementAtOrDefault(1);
            LogPath = logsArgument?.Trim();
            var flagsArgument = args
                .SkipWhile(arg => arg != "/flags")
                .ElementAtOrDefault(1);
            FlagsOverridePath = flagsArgument?.Trim();
            // False both when /logs is missing and when its value is empty or only whitespace.
            HasLogPath = !string.IsNullOrWhiteSpace(LogPath);
            var crashReportArgVal = args
                .SkipWhile(arg => arg != "-crashreport")
                .ElementAtOrDefault(1)?.Trim();
            // Crash reporting stays on unless the value is "0" or parses as false; a missing
            // switch (null) or a non-boolean value such as "yes" leaves it enabled.
            IsCrashReportEnabled = crashReportArgVal != "0" && (!bool.TryParse(crashReportArgVal, out var consentArgVal) || consentArgVal);
            // Only the first argument with the scheme prefix is tried; ProtocolUrl is null if
            // there is none or it is not an absolute Uri.
            var protocolLink = args.FirstOrDefault(arg =>
                arg.StartsWith("googleplaygames:"));
            // Note that Uri.TryCreate returns true even for some invalid Uri, like just "h" for example.
            // Only return a valid absolute Uri.
            ProtocolUrl = string.IsNullOrEmpty(protocolLink) || !Uri.TryCreate(protocolLink, UriKind.Absolute, out var protocolUri) ? null : protocolUri;
            IsAutoUpdateRestart = args.Contains("/autoupdatemode");
            ConversionDelay = TimeSpan.Zero;
        }

        // Trying these arguments,
        // to find PlayCommon::admin::ApplyNewVersionResults.
        // /arBA3
        // /arBA2
        // /arBA0
        // /arBA1
        private static int? ParseApplyNewVersionResult(string[] args)
        {
            // Strips the five-character prefix and parses the rest, and the first argument that
            // parses wins: "/arBA2" gives 2, while "/arBAx" is skipped; the result is null when
            // nothing matches.
            return
                args
                .Select(arg =>
                        arg.StartsWith("/arBA")
                        && int.TryParse(arg.Substring(5), out var result)
                            ? result
                            : (int?)null)
                .FirstOrDefault(result => result.HasValue);
        }

        public IReadOnlyList<string> RawArgs { get; }
        public string CommandLine { get; }
        public bool IsTest { get; }
        public bool IsExit { get; }
        public bool IsQuiet { get; }
        public bool IsUnlock { get; }
        public bool DailyContentSync { get; }
        public int? ApplyNewVersionResult { get; }
        public bool IsBackground { get; }
        public bool ShowLicenses { get; }
        public bool HasLogPath { get; }
        public string LogPath { get; }
        public string FlagsOverridePath { get; }
        public bool IsCrashReportEnabled { get; }
        public Uri ProtocolUrl { get; }
        public bool IsAutoUpdateRestart { get; }
        public TimeSpan ConversionDelay { get; }
    }
}
