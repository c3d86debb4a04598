/*
 * Main window that counts, lists and deletes the files directly inside three fixed system folders
 * (Windows Temp, the user temp path, Prefetch) and a user-kept list of extra folders. Every action
 * walks the same folder sequence: the three fixed ones first, then customPaths in order. Deletion
 * records each file's outcome in two lists that the log button later prints. customPaths is read
 * from a JSON file at construction, replaced when the settings window reports changes, and written
 * back when the window closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json;

namespace De1eter
{
    public partial class MainWindow : Window
    {
        #region Init

        /// <summary>
        /// These hold the most recent delete run only; both are cleared at the start of each run,
        /// so the log never builds up across runs.
        /// </summary>
        private List<string> logDeletedFiles = new List<string>();
        private List<string> logFailedFiles = new List<string>();
        private List<string> customPaths = new List<string>();

        /// <summary>
        /// A relative name, so the file is read and written in the process's current working
        /// directory.
        /// </summary>
        private const string CustomPathsFileName = "customPaths.json";

        public MainWindow()
        {
            InitializeComponent();
            LoadCustomPaths();
        }

        #endregion

        private void CountButton_Click(object sender, RoutedEventArgs e)
        {
            var result = new StringBuilder();

            result.AppendLine($"Temp files: {GetFilesCount(@"C:\Windows\Temp")}");
            result.AppendLine($"%Temp% files: {GetFilesCount(Path.GetTempPath())}");
            result.AppendLine($"Prefetch files: {GetFilesCount(Environment.GetFolderPath(Environment.SpecialFolder.Windows) + @"\Prefetch")}");

            foreach (var path in customPaths)
            {
                result.AppendLine($"{path} files: {GetFilesCount(path)}");
            }

            OutputTextBox.Text = result.ToString();
        }

        private void DeleteButton_Click(object sender, RoutedEventArgs e)
        {
            logDeletedFiles.Clear();
            logFailedFiles.Clear();

            DeleteFiles(@"C:\Windows\Temp");
            DeleteFiles(Path.GetTempPath());
            DeleteFiles(Environment.GetFolderPath(Environment.SpecialFolder.Windows) + @"\Prefetch");

            foreach (var path in customPaths)
            {
                DeleteFiles(path);
            }

            // This message is shown even when some files failed; those failures are visible only
            // through the log button.
            MessageBox.Show("Deletion completed. Check log for details.");
        }

        private void AdvanceButton_Click(object sender, RoutedEventArgs e)
        {
            FilesTreeView.Items.Clear();

            AddFolderToTreeView(@"C:\Windows\Temp", "Temp");
            AddFolderToTreeView(Path.GetTempPath(), "%Temp%");
            AddFolderToTreeView(Environment.GetFolderPath(Environment.SpecialFolder.Windows) + @"\Prefetch", "Prefetch");

            foreach (var path in customPaths)
            {
                AddFolderToTreeView(path, path);
            }
        }

        private void LogButton_Click(object sender, RoutedEventArgs e)
        {
            var result = new StringBuilder();
            result.AppendLine("Deleted Files:");

            foreach (var file in logDeletedFiles)
            {
                result.AppendLine(file);
            }

            result.AppendLine("\nFailed to Delete Files:");

            foreach (var file in logFailedFiles)
            {
                result.AppendLine(file);
            }

            OutputTextBox.Text = result.ToString();
        }

        private void SettingsButton_Click(object sender, RoutedEventArgs e)
        {
            var settingsWindow = new SettingsWindow(customPaths);
            settingsWindow.PathsUpdated += OnPathsUpdated;
            settingsWindow.Show();
        }

        /// <summary>
        /// Takes the list sent by the settings window and rebuilds the tree for the new folder set;
        /// the paths reach disk only when this window closes.
        /// </summary>
        private void OnPathsUpdated(List<string> updatedPaths)
        {
            customPaths = updatedPaths;
            AdvanceButton_Click(null, null);
        }

        /// <summary>
        /// Counts only files directly in the folder, not in subfolders. A folder that does not
        /// exist yields 0 silently; an error while listing shows a message and also yields 0.
        /// </summary>
        private int GetFilesCount(string path)
        {
            try
            {
                if (Directory.Exists(path))
                {
                    return Directory.GetFiles(path).Length;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error counting files in {path}: {ex.Message}");
            }
            return 0;
        }

        /// <summary>
        /// Deletes top-level files only and leaves subfolders in place. A file that cannot be
        /// deleted goes to the failure list and the loop moves on; an error listing the folder
        /// itself skips that folder and shows a message.
        /// </summary>
        private void DeleteFiles(string path)
        {
            try
            {
                if (Directory.Exists(path))
                {
                    foreach (string file in Directory.GetFiles(path))
                    {
                        try
                        {
                            File.Delete(file);
                            logDeletedFiles.Add(file);
                        }
                        catch (Exception)
                        {
                            logFailedFiles.Add(file);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error deleting files in {path}: {ex.Message}");
            }
        }

        /// <summary>
        /// A folder that does not exist adds no node, so the tree may hold fewer than three fixed
        /// entries; custom folders use their full path as header.
        /// </summary>
        private void AddFolderToTreeView(string path, string folderName)
        {
            try
            {
                if (Directory.Exists(path))
                {
                    var folderItem = new TreeViewItem
                    {
                        Header = folderName,
                        IsExpanded = false
                    };

                    foreach (var file in Directory.GetFiles(path))
                    {
                        folderItem.Items.Add(new TreeViewItem { Header = Path.GetFileName(file) });
                    }

                    FilesTreeView.Items.Add(folderItem);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error showing files in {path}: {ex.Message}");
            }
        }

        private void LoadCustomPaths()
        {
            if (File.Exists(CustomPathsFileName))
            {
                try
                {
                    var jsonString = File.ReadAllText(CustomPathsFileName);
                    // JSON null deserializes to null, so the fallback keeps customPaths non-null;
                    // on a read or parse error the initial empty list stays in use.
                    customPaths = JsonConvert.DeserializeObject<List<string>>(jsonString) ?? new List<string>();
                }
                catch (Exception ex)
                {
                    MessageBox.Show($"Error loading custom paths: {ex.Message}");
                }
            }
        }

        private void SaveCustomPaths()
        {
            try
            {
                var jsonString = JsonConvert.SerializeObject(customPaths, Formatting.Indented);
                File.WriteAllText(CustomPathsFileName, jsonString);
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error saving custom paths: {ex.Message}");
            }
        }

        /// <summary>
        /// This is the only place where customPaths is written to disk.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            SaveCustomPaths();
            base.OnClosed(e);
        }
    }
}
