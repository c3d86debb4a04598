/*
 * Lets the user add, remove, clear and edit the custom folder list, shown in a list box rebuilt
 * from paths after every change. The window keeps the caller's list object rather than a copy, so
 * each edit changes the caller's list at once; Done hands that same list back through PathsUpdated
 * so the caller can refresh, then closes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace De1eter
{
    public partial class SettingsWindow : Window
    {
        public event Action<List<string>> PathsUpdated;
        private List<string> paths;

        public SettingsWindow(List<string> existingPaths)
        {
            InitializeComponent();
            paths = existingPaths;
            UpdatePathsListBox();
        }

        private void UpdatePathsListBox()
        {
            PathsListBox.Items.Clear();
            foreach (var path in paths)
            {
                PathsListBox.Items.Add(path);
            }
        }

        private void AddPathButton_Click(object sender, RoutedEventArgs e)
        {
            string newPath = NewPathTextBox.Text.Trim();
            // Blank or whitespace-only input is ignored; duplicates are not checked, so the same
            // path can be added twice.
            if (!string.IsNullOrEmpty(newPath))
            {
                paths.Add(newPath);
                UpdatePathsListBox();
                NewPathTextBox.Clear();
            }
        }

        private void DeletePathButton_Click(object sender, RoutedEventArgs e)
        {
            if (PathsListBox.SelectedItem != null)
            {
                var selectedPath = PathsListBox.SelectedItem.ToString();
                // Remove drops the first equal entry, so for ["A","B","A"] selecting the last item
                // removes the first, leaving ["B","A"].
                paths.Remove(selectedPath);
                UpdatePathsListBox();
            }
        }

        private void DeleteAllButton_Click(object sender, RoutedEventArgs e)
        {
            var result = MessageBox.Show("Are you sure you want to delete all custom paths?", "Confirm Deletion", MessageBoxButton.YesNo, MessageBoxImage.Warning);
            if (result == MessageBoxResult.Yes)
            {
                paths.Clear();
                UpdatePathsListBox();
            }
        }

        private void EditPathButton_Click(object sender, RoutedEventArgs e)
        {
            if (PathsListBox.SelectedItem != null)
            {
                var selectedPath = PathsListBox.SelectedItem.ToString();
                var editWindow = new EditPathWindow(selectedPath);
                editWindow.PathEdited += (oldPath, newPath) =>
                {
                    // The dialog is modal, so the selection is unchanged when this runs, and
                    // because the list box mirrors paths in order, the selected index is also the
                    // index into paths.
                    int index = PathsListBox.SelectedIndex;
                    paths[index] = newPath;
                    UpdatePathsListBox();
                };
                editWindow.ShowDialog();
            }
        }

        private void DoneButton_Click(object sender, RoutedEventArgs e)
        {
            PathsUpdated?.Invoke(paths);
            this.Close();
        }
    }
}
