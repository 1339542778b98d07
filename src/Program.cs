using CommandLine;
using System;
using System.Windows.Forms;

namespace Stgpwc
{
    public static class Program
    {
        /// <summary>
        /// The parser itself prints --help, --version and its errors, and then no window opens.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            Parser.Default.ParseArguments<PlayerArgs>(args).WithParsed(Run);
        }

        /// <summary>
        /// The window closes at the end of the input unless KeepOpen.
        /// </summary>
        private static void Run(PlayerArgs playerArgs)
        {
            var player = new VideoPlayer { Dock = DockStyle.Fill };
            var window = new Form { Text = playerArgs.WindowTitle };
            window.Controls.Add(player);
            window.Shown += (sender, e) => player.Play(playerArgs.Input);
            if (!playerArgs.KeepOpen)
            {
                player.Ended += (sender, e) => window.Close();
            }
            Application.Run(window);
        }
    }
}
