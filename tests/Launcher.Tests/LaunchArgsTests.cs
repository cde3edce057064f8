/*
 * Checks how LaunchArgs turns an argument array into typed settings: switches that set booleans,
 * switches whose next argument supplies a path, a crash-report toggle, a protocol link parsed as a
 * Uri, and a number taken from "/arBA" arguments. Each test builds a fresh LaunchArgs from literal
 * arguments, so the tests share only the Protocol prefix.
 */
using System;
using Xunit;

namespace Google.Hpe.Service.Launch.Tests
{
    /// <summary>
    /// Parses command lines through <see cref="LaunchArgs" /> as the launcher's entry point does.
    /// </summary>
    public class LaunchArgsTests
    {
        /// <summary>
        /// Joined with "//launch/..." it forms an absolute URI that LaunchArgs exposes as
        /// ProtocolUrl.
        /// </summary>
        private const string Protocol = "googleplaygames:";

        [Fact]
        public void ParsesWholeCommandLine()
        {
            var args = new[]
            {
                "/q", "/dailyContentSync", "/logs", @"C:\logs", "/flags", @"C:\flags.txt",
                "-crashreport", "0", Protocol + "//launch/?id=com.example.game", "/arBA1",
            };
            var launchArgs = new LaunchArgs(args);

            Assert.Equal(args, launchArgs.RawArgs);
            Assert.Equal(string.Join(" ", args), launchArgs.CommandLine);
            Assert.True(launchArgs.IsQuiet);
            Assert.True(launchArgs.DailyContentSync);
            // "/bg" is absent, so "/dailyContentSync" alone must make this true, as the theory
            // below also checks.
            Assert.True(launchArgs.IsBackground);
            Assert.False(launchArgs.IsUnlock);
            Assert.False(launchArgs.IsTest);
            Assert.False(launchArgs.IsExit);
            Assert.False(launchArgs.ShowLicenses);
            Assert.False(launchArgs.IsAutoUpdateRestart);
            Assert.True(launchArgs.HasLogPath);
            Assert.Equal(@"C:\logs", launchArgs.LogPath);
            Assert.Equal(@"C:\flags.txt", launchArgs.FlagsOverridePath);
            Assert.False(launchArgs.IsCrashReportEnabled);
            Assert.Equal(new Uri(Protocol + "//launch/?id=com.example.game"), launchArgs.ProtocolUrl);
            // The digits after "/arBA" in "/arBA1" give 1.
            Assert.Equal(1, launchArgs.ApplyNewVersionResult);
            // No argument in this command line sets a delay, so zero is expected.
            Assert.Equal(TimeSpan.Zero, launchArgs.ConversionDelay);
        }

        [Theory]
        [InlineData("/Test")]
        [InlineData("/test=1")]
        public void FlagsMatchOnlyExactly(string arg)
        {
            // One differs in case and one carries a value, so neither counts as the exact "/test"
            // switch.
            Assert.False(new LaunchArgs(new[] { arg }).IsTest);
        }

        [Theory]
        [InlineData("/bg")]
        [InlineData("/dailyContentSync")]
        public void EitherFlagAloneMakesBackground(string arg)
        {
            Assert.True(new LaunchArgs(new[] { arg }).IsBackground);
        }

        [Fact]
        public void PathValueFollowsFirstFlag()
        {
            // "/logs" comes last with nothing after it, so LogPath is null.
            var last = new LaunchArgs(new[] { "/flags", "/logs" });
            Assert.Null(last.LogPath);
            Assert.False(last.HasLogPath);

            // The whitespace-only value trims to an empty string, which HasLogPath treats as
            // absent. Only the first "/flags" value counts, and " a " trims to "a".
            var spaces = new LaunchArgs(new[] { "/logs", "   ", "/flags", " a ", "/flags", "b" });
            Assert.Equal("", spaces.LogPath);
            Assert.False(spaces.HasLogPath);
            Assert.Equal("a", spaces.FlagsOverridePath);
        }

        [Theory]
        [InlineData(false, "-crashreport", "0")]
        [InlineData(false, "-crashreport", "False")]
        [InlineData(true, "-crashreport", "yes")]
        [InlineData(true, "-crashreport")]
        [InlineData(true)]
        public void CrashReportIsOffOnlyForZeroOrFalse(bool enabled, params string[] args)
        {
            // A missing value, or no switch at all, leaves crash reports enabled.
            Assert.Equal(enabled, new LaunchArgs(args).IsCrashReportEnabled);
        }

        [Fact]
        public void InvalidProtocolLinkGivesNoUrl()
        {
            // The space keeps the link from parsing as a Uri, and the expected result is null.
            Assert.Null(new LaunchArgs(new[] { Protocol + "//a b" }).ProtocolUrl);
        }

        [Theory]
        [InlineData(null)]
        [InlineData(null, "/arBAx")]
        [InlineData(3, "/arBAx", "/arBA3", "/arBA2")]
        public void FirstNumericApplyNewVersionResultWins(int? expected, params string[] args)
        {
            // "/arBAx" has no number and is skipped. In the last case "/arBA3" comes before
            // "/arBA2", so 3 wins.
            Assert.Equal(expected, new LaunchArgs(args).ApplyNewVersionResult);
        }
    }
}
