// Stand-in for the video renderer, which no package here gives: it reads the input to its end
// and shows how many bytes it has read, with no decoding.
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Stgpwc
{
    public class VideoPlayer : Label
    {
        /// <summary>
        /// Raised on the UI thread once the input is read to its end.
        /// </summary>
        public event EventHandler Ended;

        /// <summary>
        /// Reads a file path, a named pipe or a file:// URL on a background thread.
        /// </summary>
        public void Play(string input)
        {
            string path = input.StartsWith("file://") ? input.Substring(7) : input;
            Action<long> show = total => Text = string.Format("{0}\n{1} bytes read", input, total);
            show(0);
            new Thread(() =>
            {
                long total = 0;
                var buffer = new byte[65536];
                using (var stream = File.OpenRead(path))
                {
                    int count;
                    while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        total += count;
                        BeginInvoke(show, total);
                    }
                }
                BeginInvoke((Action)(() => Ended?.Invoke(this, EventArgs.Empty)));
            }) { IsBackground = true }.Start();
        }
    }
}
