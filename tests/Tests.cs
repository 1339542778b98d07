/*
 * Checks, with xUnit, that Program.Main returns once the input is read when keep-open is "no", and
 * how PlayerArgs derives its window title, input and KeepOpen from the command line. It also
 * checks that two Twitch reply types read their JSON fields. The Main test opens a real window,
 * reading a temporary file through VideoPlayer.
 */
using CommandLine;
using Newtonsoft.Json;
using Stgpwc.Twitch;
using System;
using System.IO;
using System.Threading;
using Xunit;

namespace Stgpwc.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void MainEndsAtTheEndOfTheInputWithoutKeepOpen()
        {
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, new byte[1000]);
            // Main runs on a background thread so that a window that never closes cannot keep the
            // test process alive. With "--keep-open no", the Ended handler closes the window once
            // the 1000 bytes are read, and Application.Run returns.
            var main = new Thread(() => Program.Main(new[] { "--keep-open", "no", path })) { IsBackground = true };
            main.Start();
            // Join returns false if Main is still running after 30 seconds, which fails the test.
            Assert.True(main.Join(TimeSpan.FromSeconds(30)));
        }
    }

    public class PlayerArgsTests
    {
        private static PlayerArgs Parse(params string[] args)
        {
            // The cast throws if parsing fails, so every call passes "in" as the trailing input
            // value.
            return ((Parsed<PlayerArgs>)Parser.Default.ParseArguments<PlayerArgs>(args)).Value;
        }

        [Fact]
        public void WindowTitlePrefersChannelThenTitleThenProductName()
        {
            Assert.Equal("twitch.tv/somechannel", Parse("--channel", "somechannel", "--title", "ignored", "in").WindowTitle);
            // As asserted, a leading "$>" is dropped from the title.
            Assert.Equal("My Stream", Parse("--title", "$>My Stream", "in").WindowTitle);
            Assert.Equal("Title", Parse("--title", "Title", "in").WindowTitle);
            var playerArgs = Parse("in");
            Assert.Equal("Stgpwc", playerArgs.WindowTitle);
            // Overriding the channel after parsing still changes WindowTitle.
            playerArgs.OverrideChannelName("other");
            Assert.Equal("twitch.tv/other", playerArgs.WindowTitle);
        }

        [Fact]
        public void NamedPipeInputBecomesAFileUrl()
        {
            Assert.Equal(@"file://\\.\pipe\stream", Parse(@"\\.\pipe\stream").Input);
            Assert.Equal("stream.ts", Parse("stream.ts").Input);
        }

        /// <summary>
        /// Matching is case-sensitive, since "Yes" gives false, while leaving the option out gives
        /// true.
        /// </summary>
        [Theory]
        [InlineData(null, true)]
        [InlineData("yes", true)]
        [InlineData("always", true)]
        [InlineData("no", false)]
        [InlineData("Yes", false)]
        public void KeepOpenIsYesOrAlways(string value, bool keepOpen)
        {
            Assert.Equal(keepOpen, Parse(value == null ? new[] { "in" } : new[] { "--keep-open", value, "in" }).KeepOpen);
        }
    }

    public class TwitchDataTests
    {
        [Fact]
        public void DeviceVerificationDataReadsTheReply()
        {
            // The unknown "other" field is ignored, not treated as an error.
            var data = JsonConvert.DeserializeObject<DeviceVerificationData>("{\"device_code\":\"dc\",\"user_code\":\"UC\","
                + "\"verification_uri\":\"https://www.twitch.tv/activate\",\"interval\":5,\"expires_in\":1800,\"other\":1}");
            Assert.Equal("dc", data.DeviceCode);
            Assert.Equal("UC", data.UserCode);
            Assert.Equal(new Uri("https://www.twitch.tv/activate"), data.VerificationUri);
            Assert.Equal(5u, data.Interval);
            Assert.Equal(1800u, data.Expiry);
        }

        [Fact]
        public void TokenPairReadsScopesAsAnArray()
        {
            var tokens = JsonConvert.DeserializeObject<TokenPair>(
                "{\"access_token\":\"at\",\"refresh_token\":\"rt\",\"token_type\":\"bearer\",\"scope\":[\"a\",\"b\"]}");
            Assert.Equal("at", tokens.AccessToken);
            Assert.Equal("rt", tokens.RefreshToken);
            Assert.Equal("bearer", tokens.TokenType);
            Assert.Equal(new[] { "a", "b" }, tokens.Scopes);
        }
    }
}
