/*
 * Modal dialog that shows an existing path and reports a replacement: confirming raises PathEdited
 * with the old path and the trimmed new text, then closes, while cancelling closes without raising
 * it.
 */
using System;
using System.Windows;

namespace De1eter
{
    public partial class EditPathWindow : Window
    {
        public event Action<string, string> PathEdited;
        public string OldPath { get; }
        public string NewPath { get; set; }

        public EditPathWindow(string oldPath)
        {
            InitializeComponent();
            OldPath = oldPath;
            OldPathTextBox.Text = oldPath;
        }

        private void ConfirmButton_Click(object sender, RoutedEventArgs e)
        {
            string newPath = NewPathTextBox.Text.Trim();
            PathEdited?.Invoke(OldPath, newPath);
            this.Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
