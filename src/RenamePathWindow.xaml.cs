/*
 * Dialog that shows a path and, on confirm, raises PathRenamed with the stored old path and the
 * trimmed new text before closing; closing it any other way raises nothing.
 */
using System;
using System.Windows;

namespace De1eter
{
    public partial class RenamePathWindow : Window
    {
        public event Action<string, string> PathRenamed;
        private string oldPath;

        public RenamePathWindow(string oldPath)
        {
            InitializeComponent();
            this.oldPath = oldPath;
            OldPathTextBox.Text = oldPath;
        }

        private void ConfirmButton_Click(object sender, RoutedEventArgs e)
        {
            string newPath = NewPathTextBox.Text.Trim();
            PathRenamed?.Invoke(oldPath, newPath);
            Close();
        }
    }
}
