/*
 * Turns menu, toolbar and drag-and-drop input into a folder or file path that is passed to
 * LOPManager.DoWork, and passes search, clear, report, call order and expand/collapse actions on
 * to the UIManager singleton. Both managers are reached through static instances, so the window
 * keeps no parsed data of its own. Its own state is the last opened path, which seeds the folder
 * dialog, and a flag that decides whether the search button applies the thumbnail filter or clears
 * it.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.Windows.Annotations;
using System.Windows.Controls;
using CommonNS;
using System.Diagnostics;
using DataStructuresNS;
using ConstantsNS;
using FileParsingNS;
using UIManagerNS;
using ViewNS;

namespace LOPper
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private LOPLoggingMgr m_log = null;
        /// <summary>
        /// True while the search button acts as Search and false while it acts as Clear. Only
        /// changeSearchButtonFunctionality writes this flag, which keeps it in step with the button
        /// caption.
        /// </summary>
        private bool searchOrClear = true;
        /// <summary>
        /// Holds the last path opened through the dialog or by a drop. While it is empty, the
        /// dialog starts at My Computer instead of at a remembered path.
        /// </summary>
        private string folderPath = string.Empty;
        public MainWindow()
        {
            InitializeComponent();
            m_log = LOPLoggingMgr.getInstance("MainWindow");

            // Bindings inside Level1Dockx read the object that UIManager exposes as
            // updateUIElements. Its change notifications are what refresh the status bar, the
            // buttons and the thumbnails.
            Level1Dockx.DataContext = UIManagerNS.UIManager.UIManagerInstance.updateUIElements;

            Title = Constants.Application_Name;
        }

        private void menuOpen_Click(object sender, RoutedEventArgs e)
        {
            execute_OpenFolderAction();
        }

        private void execute_OpenFolderAction()
        {
            System.Windows.Forms.FolderBrowserDialog setupfolder = new System.Windows.Forms.FolderBrowserDialog();
            setupfolder.Description = "Select the the directory which has HDX RealTime Optimization Pack Logs.";
            setupfolder.ShowNewFolderButton = false;
            // Reopening the dialog starts it at the previous selection. For example, after opening
            // a logs folder, the next Open begins inside that folder.
            if (string.IsNullOrEmpty(folderPath))
            {
                setupfolder.RootFolder = Environment.SpecialFolder.MyComputer;
            }
            else
            {
                setupfolder.SelectedPath = folderPath;
            }

            // Cancelling the dialog leaves the title and the stored path unchanged. On OK, the
            // path is stored, shown in the title and handed to DoWork.
            if (setupfolder.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                folderPath = setupfolder.SelectedPath;
                LOPManagerNS.LOPManager LOPMgr = LOPManagerNS.LOPManager.LOPMgrInstance;
                UIManager uiManager = UIManager.UIManagerInstance;

                Title = Constants.Application_Name + " - " + folderPath;
                // Brings the main window back to the front after the modal folder dialog closes.
                this.Activate();
                LOPMgr.DoWork(folderPath);
            }
        }
        private void menuExit_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        private void LOPperWindow_DragEnter(object sender, DragEventArgs e)
        {
            // Only file-system drops show the copy effect; any other data shows the no-drop
            // cursor.
            if(e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effects = DragDropEffects.Copy;
            }
            else
            {
                e.Effects = DragDropEffects.None;
            }
        }

        private void LOPperWindow_Drop(object sender, DragEventArgs e)
        {
            try
            {
                // Passing false for autoConvert returns only data stored in the FileDrop format
                // itself, with no conversion from other formats.
                string[] fileList = (string[])e.Data.GetData(DataFormats.FileDrop, false);
                LOPManagerNS.LOPManager LOPMgr = LOPManagerNS.LOPManager.LOPMgrInstance;
                UIManager uiManager = UIManager.UIManagerInstance;
                
                this.Activate();

                // A missing file list shows an error and asks the user to drop again or use
                // File->Open, without calling DoWork.
                if (fileList == null)
                {
                    m_log.Debug("LOPperWindow_Drop | FileList is null, returning.");
                    System.Windows.Forms.MessageBox.Show("Oops, something went wrong, try dropping again or use File->Open and choose the directory.", "Error",
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                    return;
                }

                // Only the first dropped item is used. Dropping three files processes just
                // fileList[0] and silently ignores the other two.
                if(fileList.Count() >0 && fileList[0].Length>0)
                {
                    Title = Constants.Application_Name + " - " + fileList[0];
                    // Accepts a directory or a file ending in .txt or .zip, compared
                    // case-insensitively, so "LOGS.ZIP" also passes. GetAttributes throws for a
                    // path that does not exist, and the catch below then reports it.
                    if (IsDirectory(fileList[0]) || (fileList[0].EndsWith(".txt", StringComparison.OrdinalIgnoreCase) || fileList[0].EndsWith(".zip", StringComparison.OrdinalIgnoreCase)))
                    {
                        folderPath = fileList[0];
                        LOPMgr.DoWork(fileList[0]);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Please drop HDX RealTime Optimization Pack zip archive (.zip) or log file (.txt) or logs folder.", "Error",
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }
            }
            catch(Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.ToString());
                m_log.Debug("LOPperWindow_Drop | caught exception: {0}", Ex.ToString());
            }
        }
        private bool IsDirectory(string dirPath)
        {
            // Checks the Directory flag on the path's attributes, so both a plain folder and a
            // folder with extra attributes count as directories.
            System.IO.FileAttributes attr = System.IO.File.GetAttributes(dirPath);

            return (attr.HasFlag(System.IO.FileAttributes.Directory));
        }

        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // All commands bound through this handler are always enabled.
            e.CanExecute = true;
        }

        private void ToobarOpenButton_Click(object sender, RoutedEventArgs e)
        {
            execute_OpenFolderAction();
        }

        private void LOPperWindow_Closed(object sender, EventArgs e)
        {
            UIManager.UIManagerInstance.closeAllChildWindows();
        }

        private void MenuAbout_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("RTOP Analyzer (Formerly LOPper) Version 2.1 \nCopyright (C) 2018 Obrotro Systems, Inc \nDeveloped by Jordan Smith", "About RTOP Analyzer",
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);

            return;
        }

        private void SearchBoxx_PreviewCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {

        }

        private void SearchBoxx_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return)
                return;

            // Marking Enter as handled stops further processing of the key. The filter is then
            // applied and the button switches to Clear.
            e.Handled = true;
            TextBox txtBox = sender as TextBox;

            UIManager uiManager = UIManager.UIManagerInstance;
            uiManager.filterCallIDThumbnails(txtBox.Text);
            changeSearchButtonFunctionality(false);
        }

        private void SearchBoxx_GotFocus(object sender, RoutedEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            textBox.SelectAll();
        }

        private void LOPperWindow_KeyDown(object sender, KeyEventArgs e)
        {
            // The bitwise test only needs Control among the held modifiers, so Ctrl+Shift+F also
            // focuses the search box.
            if (e.Key == Key.F && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                SearchBoxx.Focus();
            }
            // Escape only acts when the box holds text. It empties the box, removes the filter by
            // passing an empty string, and restores the Search caption.
            if (e.Key == Key.Escape && SearchBoxx.Text.Length > 0)
            {
                SearchBoxx.Clear();
                UIManager.UIManagerInstance.filterCallIDThumbnails("");
                changeSearchButtonFunctionality(true);
            }
        }

        private void SearchButtonx_Click(object sender, RoutedEventArgs e)
        {
            // In Search mode, an empty box does nothing. In Clear mode, the click resets both the
            // text and the filter.
            if(searchOrClear)
            {
                if (SearchBoxx.Text.Length > 0)
                {
                    UIManager uiManager = UIManager.UIManagerInstance;
                    uiManager.filterCallIDThumbnails(SearchBoxx.Text);
                    changeSearchButtonFunctionality(false);
                }
            }
            else
            {
                SearchBoxx.Clear();
                UIManager.UIManagerInstance.filterCallIDThumbnails("");
                changeSearchButtonFunctionality(true);
            }
        }

        private void SearchBoxx_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Any edit that leaves text restores Search mode, so the next click after retyping
            // re-filters rather than clears. Deleting all the text removes the filter at once.
            if (SearchBoxx.Text.Length > 0)
                changeSearchButtonFunctionality(true);
            else
            {
                UIManager.UIManagerInstance.filterCallIDThumbnails("");
                changeSearchButtonFunctionality(true);
            }
        }

        /// <summary>
        /// Keeps the button caption and searchOrClear in step. true means Search and false means
        /// Clear(Esc).
        /// </summary>
        private void changeSearchButtonFunctionality(bool search)
        {
            if(search)
            {
                SearchButtonx.Content = "  Search  ";
                searchOrClear = true;
            }
            else
            {
                SearchButtonx.Content = "Clear(Esc)";
                searchOrClear = false;
            }
        }

        private void Clear_Click(object sender, RoutedEventArgs e)
        {
            // Closes child windows first, then clears the bound UI data, then drops the file data
            // that LOPManager holds.
            UIManager uiManager = UIManager.UIManagerInstance;
            uiManager.closeAllChildWindows();
            uiManager.clearData();
            LOPManagerNS.LOPManager.LOPMgrInstance.ClearFileData();
        }

        private void Report_Click(object sender, RoutedEventArgs e)
        {
            UIManager uiManager = UIManager.UIManagerInstance;
            uiManager.handleReportButtonClick();
        }

        private void lastCall_Checked(object sender, RoutedEventArgs e)
        {
            UIManager uiManager = UIManager.UIManagerInstance;
            // Each Checked handler maps its control to one CallOrderEnum or ExpandCollapse value
            // and leaves the work to UIManager.
            uiManager.handleCallOrder(CallOrderEnum.LASTCALLFIRST);
        }

        private void firstCall_Checked(object sender, RoutedEventArgs e)
        {
            UIManager uiManager = UIManager.UIManagerInstance;
            uiManager.handleCallOrder(CallOrderEnum.FIRSTCALLFIRST);
        }

        private void expandAll_Checked(object sender, RoutedEventArgs e)
        {
            UIManager uiManager = UIManager.UIManagerInstance;
            uiManager.handleExpandCollapse(ExpandCollapse.EXPANDALL);
        }

        private void collapseAll_Checked(object sender, RoutedEventArgs e)
        {
            UIManager uiManager = UIManager.UIManagerInstance;
            uiManager.handleExpandCollapse(ExpandCollapse.COLLAPSEALL);
        }
    }
}
