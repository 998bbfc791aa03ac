// Stand-in for the Windows API Code Pack's dialogs, which NuGet does not serve here.
// It holds only what MainWindow.SelectFile calls and hands on to WPF's own dialogs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    /// <summary>What the user did with the dialog.</summary>
    public enum CommonFileDialogResult
    {
        Ok,
        Cancel
    }

    /// <summary>A named filter, its extensions separated by commas ("*.csv,*.tsv").</summary>
    public class CommonFileDialogFilter
    {
        public CommonFileDialogFilter(string displayName, string extensionList)
        {
            DisplayName = displayName;
            ExtensionList = extensionList;
        }

        public string DisplayName { get; }

        public string ExtensionList { get; }
    }

    /// <summary>
    /// Picks a file, or a folder with IsFolderPicker, through WPF's OpenFileDialog or OpenFolderDialog.
    /// </summary>
    public class CommonOpenFileDialog : IDisposable
    {
        public bool IsFolderPicker { get; set; }

        public string InitialDirectory { get; set; }

        public string Title { get; set; }

        public List<CommonFileDialogFilter> Filters { get; } = new List<CommonFileDialogFilter>();

        /// <summary>The chosen file or folder, set when ShowDialog returns Ok.</summary>
        public string FileName { get; private set; }

        public CommonFileDialogResult ShowDialog()
        {
            bool? chosen;
            if (IsFolderPicker)
            {
                var dialog = new Microsoft.Win32.OpenFolderDialog { InitialDirectory = InitialDirectory, Title = Title };
                chosen = dialog.ShowDialog();
                if (chosen == true)
                    FileName = dialog.FolderName;
            }
            else
            {
                var dialog = new Microsoft.Win32.OpenFileDialog
                {
                    InitialDirectory = InitialDirectory,
                    Title = Title,
                    // ("CSV", "*.csv,*.tsv") becomes "CSV|*.csv;*.tsv".
                    Filter = string.Join("|", Filters.Select(f => f.DisplayName + "|" + f.ExtensionList.Replace(',', ';')))
                };
                chosen = dialog.ShowDialog();
                if (chosen == true)
                    FileName = dialog.FileName;
            }

            return chosen == true ? CommonFileDialogResult.Ok : CommonFileDialogResult.Cancel;
        }

        public void Dispose()
        {
        }
    }
}
