// Stand-in for the Ookii.Dialogs.Wpf library, which is not served here: our own code, written
// from the calls the View makes.
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace Ookii.Dialogs.Wpf
{
    /// <summary>
    /// Runs DoWork on a worker thread while a small window shows WindowTitle, Description, Text
    /// and a progress bar; RunWorkerCompleted is raised on the UI thread once the work is done.
    /// </summary>
    public class ProgressDialog
    {
        private Window window;
        private TextBlock descriptionBlock;
        private TextBlock textBlock;
        private ProgressBar progressBar;
        private bool completed;

        public event DoWorkEventHandler DoWork;

        public event RunWorkerCompletedEventHandler RunWorkerCompleted;

        public string WindowTitle { get; set; }

        public string Description { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// The work cannot be cancelled here, so no Cancel button is shown either way.
        /// </summary>
        public bool ShowCancelButton { get; set; }

        public bool MinimizeBox { get; set; }

        public ProgressBarStyle ProgressBarStyle { get; set; }

        /// <summary>
        /// Shows the window and starts the work. May be called from any thread: the window is
        /// made on the application's UI thread.
        /// </summary>
        public void Show()
        {
            var dispatcher = Application.Current.Dispatcher;
            if (!dispatcher.CheckAccess())
            {
                dispatcher.BeginInvoke(new Action(Show));
                return;
            }

            CreateWindow();
            window.Show();

            var worker = new Thread(() =>
            {
                var args = new DoWorkEventArgs(null);
                Exception error = null;
                try
                {
                    var doWork = DoWork;
                    if (doWork != null)
                    {
                        doWork(this, args);
                    }
                }
                catch (Exception ex)
                {
                    error = ex;
                }

                dispatcher.BeginInvoke(new Action(() =>
                {
                    completed = true;
                    window.Close();
                    var runWorkerCompleted = RunWorkerCompleted;
                    if (runWorkerCompleted != null)
                    {
                        runWorkerCompleted(this, new RunWorkerCompletedEventArgs(error == null ? args.Result : null, error, args.Cancel));
                    }
                }));
            });
            worker.IsBackground = true;
            worker.Start();
        }

        /// <summary>
        /// Sets the progress; a null text or description leaves the one shown as it is.
        /// </summary>
        public void ReportProgress(int percentProgress, string text, string description)
        {
            if (text != null)
            {
                Text = text;
            }
            if (description != null)
            {
                Description = description;
            }

            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (window == null)
                {
                    return;
                }
                progressBar.Value = percentProgress;
                textBlock.Text = Text;
                descriptionBlock.Text = Description;
            }));
        }

        private void CreateWindow()
        {
            descriptionBlock = new TextBlock { Text = Description, FontWeight = FontWeights.Bold, TextWrapping = TextWrapping.Wrap };
            textBlock = new TextBlock { Text = Text, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 6, 0, 6) };
            progressBar = new ProgressBar
            {
                Height = 18,
                Minimum = 0,
                Maximum = 100,
                IsIndeterminate = ProgressBarStyle == ProgressBarStyle.MarqueeProgressBar
            };

            var panel = new StackPanel { Margin = new Thickness(12) };
            panel.Children.Add(descriptionBlock);
            panel.Children.Add(textBlock);
            panel.Children.Add(progressBar);

            window = new Window
            {
                Title = WindowTitle,
                Content = panel,
                Width = 420,
                SizeToContent = SizeToContent.Height,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                ResizeMode = MinimizeBox ? ResizeMode.CanMinimize : ResizeMode.NoResize,
                ShowInTaskbar = true
            };
            // The window stays until the work is done.
            window.Closing += (o, e) => e.Cancel = !completed;
        }
    }
}
