/*
 * Holds the player's command-line options, which the CommandLine parser fills through the
 * constructor because the properties only have getters. Most getters return the stored text, but
 * WindowTitle and Input derive their values, and KeepOpen turns the keep-open text into a flag.
 * OverrideChannelName can replace the channel after parsing, and any later WindowTitle read then
 * reflects it.
 */
using CommandLine;
using System.Windows.Forms;

namespace Stgpwc
{
    public class PlayerArgs
    {

        private string _ChannelName;
        private string _KeepOpenValue;
        private string _WindowTitle;
        private string _Input;

        public PlayerArgs(string channelName, string keepOpenValue, string windowTitle, string input)
        {
            _ChannelName = channelName;
            _KeepOpenValue = keepOpenValue;
            _WindowTitle = windowTitle;
            _Input = input;
        }

        [Option("channel", Default = null, HelpText = "Internal name (login) of the stream's displayed channel.")]
        public string ChannelName { get => _ChannelName; }

        [Option("keep-open", Default = "yes", HelpText = "Do not terminate when playing or seeking beyond the end of the file.")]
        public string KeepOpenValue { get => _KeepOpenValue; }

        [Option("title", Default = null, HelpText = "Set the window title.")]
        public string WindowTitle
        {
            get
            {
                // A channel name takes priority over any explicit title, so channel "foo" gives
                // "twitch.tv/foo".
                if (!string.IsNullOrEmpty(_ChannelName))
                {
                    return string.Format("twitch.tv/{0}", _ChannelName);
                }

                if (!string.IsNullOrEmpty(_WindowTitle))
                {
                    // A "$>" prefix is dropped and the rest is used as the title, so "$>abc" gives
                    // "abc".
                    if (_WindowTitle.StartsWith("$>"))
                    {
                        return _WindowTitle.Substring(2);
                    }
                    return _WindowTitle;
                }

                return Application.ProductName;
            }
        }

        [Value(0, MetaName = "playerinput", Required = true, HelpText = "Player input (stream source).")]
        public string Input {
            get
            {
                if (_Input.StartsWith("\\\\."))
                {
                    return string.Format("file://{0}", _Input);
                }

                return _Input;
            }
        }

        /// <summary>
        /// Only "yes" or "always" count as true, compared case-sensitively; the default "yes" makes
        /// this true unless another value is given.
        /// </summary>
        public bool KeepOpen { get => (_KeepOpenValue == "yes" || _KeepOpenValue == "always"); }

        public void OverrideChannelName(string channelName)
        {
            _ChannelName = channelName;
        }
    }
}
