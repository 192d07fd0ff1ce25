/*
 * Drives a four-step batch rename. Step 1 fills the static file list kept by FileToRename, step 2
 * collects a base name, separator and numbering style and shows a twelve-name preview, and step 3
 * picks an output folder. Each step's readiness property swaps its icon, and tbStep4 is enabled
 * only while all three are true. Starting the batch snapshots the list and form values into a
 * WorkerArgument and hands it to a BackgroundWorker, which moves or copies each file under its new
 * name and reports progress. A final report of 100 opens the output folder and resets the form,
 * including the shared file list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using System.Windows.Forms;
using System.ComponentModel;
using System.Media;

namespace Enumeration_Renomenclation
{
    /// <summary>
    /// Interaction logic for RenamingWindow.xaml
    /// </summary>
    public partial class RenamingWindow : Window
    {
        /// <summary>
        /// DoWork runs on a worker thread, where WPF controls must not be read, so every value it
        /// needs is gathered here on the UI thread before the worker starts.
        /// </summary>
        private class WorkerArgument
        {
            public FileToRename[] Files { get; set; }
            public int MaxFiles { get; set; }
            public string[] Numbering { get; set; }
            public string NewNameBase { get; set; }
            public string Separator { get; set; }
            public string NewFolderPath { get; set; }
            /// <summary>
            /// True sends each file through File.Move; false uses File.Copy with overwrite.
            /// </summary>
            public bool DeleteOriginal { get; set; }

        }

        /// <summary>
        /// Always set these through the Step properties: each setter also swaps the step icon and
        /// recomputes whether tbStep4 is enabled.
        /// </summary>
        private bool iStep1_Ready, iStep2_Ready, iStep3_Ready;
        public bool Step1_Ready
        {
            get { return iStep1_Ready; }
            set
            {
                iStep1_Ready = value;
                if (iStep1_Ready)
                    step1Img.Source = BitmapFrame.Create(new Uri("pack://application:,,,/File%20Batch%20Renamer;component/graphics/Accept.png", UriKind.RelativeOrAbsolute));
                else
                    step1Img.Source = BitmapFrame.Create(new Uri("pack://application:,,,/File%20Batch%20Renamer;component/graphics/Cross.png", UriKind.RelativeOrAbsolute));

                // Recomputed from all three backing fields, so the order in which the steps become
                // ready does not matter.
                tbStep4.IsEnabled = (iStep1_Ready && iStep2_Ready && iStep3_Ready);
            }
        }
        public bool Step2_Ready
        {
            get { return iStep2_Ready; }
            set
            {
                iStep2_Ready = value;
                if (iStep2_Ready)
                    step2Img.Source = BitmapFrame.Create(new Uri("pack://application:,,,/File%20Batch%20Renamer;component/graphics/Accept.png", UriKind.RelativeOrAbsolute));
                else
                    step2Img.Source = BitmapFrame.Create(new Uri("pack://application:,,,/File%20Batch%20Renamer;component/graphics/Cross.png", UriKind.RelativeOrAbsolute));

                tbStep4.IsEnabled = (iStep1_Ready && iStep2_Ready && iStep3_Ready);
            }
        }

        public bool Step3_Ready
        {
            get { return iStep3_Ready; }
            set
            {
                iStep3_Ready = value;
                if (iStep3_Ready)
                    step3Img.Source = BitmapFrame.Create(new Uri("pack://application:,,,/File%20Batch%20Renamer;component/graphics/Accept.png", UriKind.RelativeOrAbsolute));
                else
                    step3Img.Source = BitmapFrame.Create(new Uri("pack://application:,,,/File%20Batch%20Renamer;component/graphics/Cross.png", UriKind.RelativeOrAbsolute));

                tbStep4.IsEnabled = (iStep1_Ready && iStep2_Ready && iStep3_Ready);
            }
        }

        /// <summary>
        /// The dialogs live for the life of the window, so the options set in Window_Loaded apply
        /// on every use.
        /// </summary>
        Microsoft.Win32.OpenFileDialog ofdGetFiles = new Microsoft.Win32.OpenFileDialog();
        /// <summary>
        /// Shared only by the preview builder in NamingFormChanged; the worker uses its own
        /// builder.
        /// </summary>
        StringBuilder sBuilder = new StringBuilder();
        FolderBrowserDialog fbdSelectFolder = new FolderBrowserDialog();
        /// <summary>
        /// No completion handler is attached; the end of a batch is signalled by a progress report
        /// of 100.
        /// </summary>
        BackgroundWorker bgwRenamer = new BackgroundWorker();


        public RenamingWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Do Loading Event Routeed Events
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //Assign events to buttons
            this.btnAddFiles.DirectRefToButton.Click += new RoutedEventHandler(btnAddFiles_Click);
            this.btnRemoveFiles.DirectRefToButton.Click += new RoutedEventHandler(btnRemoveFiles_Click);
            this.btnMoveUp.DirectRefToButton.Click += new RoutedEventHandler(btnMoveUp_Click);
            this.btnMoveDown.DirectRefToButton.Click += new RoutedEventHandler(btnMoveDown_Click);
            this.btnChooseOutFolder.DirectRefToButton.Click += new RoutedEventHandler(btnChooseOutFolder_Click);
            this.btnStartRenaming.DirectRefToButton.Click += new RoutedEventHandler(btnStartRenaming_Click);

            //Disable some buttons
            this.btnRemoveFiles.IsEnabled = false;
            // These stay disabled until lvFileOrderPreview_SelectionChanged sees a selected item.
            this.btnMoveUp.IsEnabled = false;
            this.btnMoveDown.IsEnabled = false;

            //Format-form Options
            this.cmbNumStyle.ItemsSource = NumberingStyles.StyleDescriptions;

            //OpenFileDialog Settings
            this.ofdGetFiles.Multiselect = true;
            this.ofdGetFiles.RestoreDirectory = true;
            this.ofdGetFiles.Title = "Select files to add";
            this.ofdGetFiles.CheckFileExists = true;
            this.ofdGetFiles.CheckPathExists = true;
            this.ofdGetFiles.ValidateNames = true;

            //TextBox for filename generation
            this.txtNewName.TextChanged += new TextChangedEventHandler(NamingFormChanged);
            //Format-form Options
            this.cmbNumStyle.SelectionChanged += new SelectionChangedEventHandler(NamingFormChanged);
            // All three naming inputs share one handler, so any change rebuilds the preview and
            // re-evaluates step 2.
            this.cmbSeparator.SelectionChanged += new SelectionChangedEventHandler(NamingFormChanged);

            //Folder Browser options
            fbdSelectFolder.Description = "Select a folder to save the renamed files in";
            fbdSelectFolder.ShowNewFolderButton = true;

            //Assign Controlls and readiness variables to default values
            Step1_Ready = false;
            // Set through the properties so the cross icons appear and step 4 starts disabled.
            Step2_Ready = false;
            Step3_Ready = false;

            //Background Worker for the main activity setup
            bgwRenamer.WorkerReportsProgress = true;
            // Cancellation is off, so a started batch always runs through every file.
            bgwRenamer.WorkerSupportsCancellation = false;
            bgwRenamer.DoWork += new DoWorkEventHandler(bgwRenamer_DoWork);
            // BackgroundWorker raises ProgressChanged on the thread that started it, so this
            // handler may touch the controls.
            bgwRenamer.ProgressChanged += new ProgressChangedEventHandler(bgwRenamer_ProgressChanged);
        }

        #region Step1 Events
        /// <summary>
        /// GetFilesToRename returns a new array, so ItemsSource is reassigned for the list view to
        /// show the new order.
        /// </summary>
        private void btnMoveUp_Click(object sender, RoutedEventArgs e)
        {
            //Move any selected item
            if (lvFileOrderPreview.SelectedIndex != -1)
                FileToRename.MoveUp((FileToRename)lvFileOrderPreview.SelectedItem);

            //Show new ordered indexes
            lvFileOrderPreview.ItemsSource = FileToRename.GetFilesToRename();
        }

        private void btnMoveDown_Click(object sender, RoutedEventArgs e)
        {
            //Move any selected item
            if (lvFileOrderPreview.SelectedIndex != -1)
                FileToRename.MoveDown((FileToRename)lvFileOrderPreview.SelectedItem);

            //Show new ordered indexes
            lvFileOrderPreview.ItemsSource = FileToRename.GetFilesToRename();
        }

        private void btnAddFiles_Click(object sender, RoutedEventArgs e)
        {
            // Only a true result counts; a cancelled dialog leaves the list unchanged. Paths
            // already on the list are skipped by AddFileToList.
            bool? result = ofdGetFiles.ShowDialog();
            if (result == true)
            {
                foreach (string item in ofdGetFiles.FileNames)
                {
                    FileToRename.AddFileToList(item);
                }
                this.lvFileOrderPreview.ItemsSource = FileToRename.GetFilesToRename();
            }

            // Readiness follows the displayed count, so after a cancelled dialog an earlier
            // selection keeps step 1 ready.
            if (lvFileOrderPreview.Items.Count > 0)
                Step1_Ready = true;
            else
                Step1_Ready = false;
        }

        private void btnRemoveFiles_Click(object sender, RoutedEventArgs e)
        {
            //Removes Selected Item
            if (lvFileOrderPreview.SelectedIndex != -1)
                FileToRename.RemoveFileFromList((FileToRename)lvFileOrderPreview.SelectedItem);

            //Show New Ordered List
            lvFileOrderPreview.ItemsSource = FileToRename.GetFilesToRename();
            // Removing the last file makes step 1 not ready again, which also disables step 4.
            if (lvFileOrderPreview.Items.Count > 0)
                Step1_Ready = true;
            else
                Step1_Ready = false;
        }


        private void lvFileOrderPreview_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (lvFileOrderPreview.SelectedIndex != -1)
            {
                btnMoveUp.IsEnabled = true;
                btnMoveDown.IsEnabled = true;
                btnRemoveFiles.IsEnabled = true;
            }
            else
            {
                btnMoveUp.IsEnabled = false;
                btnMoveDown.IsEnabled = false;
                btnRemoveFiles.IsEnabled = false;
            }
        }
        #endregion

        #region Step2 Events
        private void NamingFormChanged(Object sender, EventArgs e)
        {
            this.lvPreviewList.Items.Clear();
            // The preview is cleared first, so any incomplete form leaves it empty and step 2 not
            // ready.
            if (!string.IsNullOrWhiteSpace(this.txtNewName.Text) && this.cmbNumStyle.SelectedIndex > -1 && this.cmbSeparator.SelectedIndex > -1)
            {
                //Obtain Numbering List
                string[] numList = GetNumberingList(12);
                string separator = GetSelectedSeparator();
                // Always twelve samples, whatever the file count. Numbers are padded to the width
                // for twelve, so with 5 files a leading-zero style previews 01 while the batch
                // itself produces 1.
                for (int i = 0; i < 12; i++)
                {
                    sBuilder.Clear();
                    sBuilder.Append(this.txtNewName.Text);
                    sBuilder.Append(separator);
                    sBuilder.Append(numList[i]);
                    // A placeholder: the real extension comes from each file in DoWork.
                    sBuilder.Append(".ext");
                    this.lvPreviewList.Items.Add(sBuilder.ToString());
                }

                this.Step2_Ready = true;
            }
            else
            {
                this.Step2_Ready = false;
            }
        }
        #endregion

        #region Step3 Events
        private void btnChooseOutFolder_Click(object sender, RoutedEventArgs e)
        {
            var result = fbdSelectFolder.ShowDialog();
            // Cancelling the dialog clears any earlier folder and marks step 3 not ready.
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                this.txbOutputFolder.Text = fbdSelectFolder.SelectedPath;
                this.Step3_Ready = true;
            }
            else
            {
                this.txbOutputFolder.Text = string.Empty;
                this.Step3_Ready = false;
            }

        }
        #endregion

        #region Step4 Events
        private string GetReviewText()
        {
            StringBuilder tempBuilder = new StringBuilder();
            tempBuilder.Append("Number of files to be renamed: ");
            tempBuilder.AppendLine(FileToRename.NumberOfFilesToRename.ToString());
            tempBuilder.Append("Sample filename: ");
            // Takes the first preview entry, which NamingFormChanged fills whenever it sets
            // Step2_Ready to true.
            tempBuilder.AppendLine(this.lvPreviewList.Items[0].ToString());
            tempBuilder.Append("Output folder: ");
            tempBuilder.AppendLine(this.txbOutputFolder.Text);
            // IsChecked is a nullable bool and is cast directly.
            if ((bool)radReplace.IsChecked)
                tempBuilder.AppendLine("ALERT: Original Files will be deleted");

            return tempBuilder.ToString();
        }

        /// <summary>
        /// Rebuilt each time the tab gets focus, so it reflects the latest changes to the earlier
        /// steps.
        /// </summary>
        private void tbStep4_GotFocus(object sender, RoutedEventArgs e)
        {
            this.txbReviewText.Text = GetReviewText();
        }

        #endregion

        private void btnStartRenaming_Click(object sender, RoutedEventArgs e)
        {
            //Setting progress bar
            pbProgress.Value = 0.0;
            // Each successful file adds 1 to the bar, so the maximum is the file count.
            pbProgress.Maximum = FileToRename.NumberOfFilesToRename;
            //Preventing clicking button on rename mode
            this.btnStartRenaming.IsEnabled = false;

            //RenamingWorker starting
            WorkerArgument tempArg = new WorkerArgument();
            tempArg.Files = FileToRename.GetFilesToRename();
            tempArg.MaxFiles = FileToRename.NumberOfFilesToRename;
            // Numbering is generated for the real count, so its padding width follows that count,
            // not the preview's twelve.
            tempArg.Numbering = GetNumberingList((uint)tempArg.MaxFiles);
            tempArg.NewNameBase = this.txtNewName.Text;
            tempArg.Separator = GetSelectedSeparator();
            // A trailing backslash is added so DoWork can join folder and filename by plain
            // concatenation.
            tempArg.NewFolderPath = this.txbOutputFolder.Text + @"\";
            tempArg.DeleteOriginal = (bool)this.radReplace.IsChecked;
            // RunWorkerAsync throws if the worker is busy; the button disabled above prevents a
            // second start.
            bgwRenamer.RunWorkerAsync(tempArg);
        }

        #region BackgroundWorker methods
        /// <summary>
        /// Do work performed in the background worker
        /// Moves or copies files from original folders to the new 
        /// home folder with the given name
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgwRenamer_DoWork(object sender, DoWorkEventArgs e)
        {
            // Works only on the copied arguments. files and numList both have MaxFiles entries
            // because they were built from the same list count.
            WorkerArgument workarg = (WorkerArgument)e.Argument;
            FileToRename[] files = workarg.Files;
            int MaxFiles = workarg.MaxFiles;
            string[] numList = workarg.Numbering;
            string newBaseName = workarg.NewNameBase;
            string selectedSeparator = workarg.Separator;
            string newFileFolder = workarg.NewFolderPath;
            bool deleteOriginal = workarg.DeleteOriginal;
            StringBuilder stbFilename = new StringBuilder();
            // Each name is base, separator, number, then the original extension; for example Trip,
            // _, 03 and .jpg give Trip_03.jpg.
            for (int i = 0; i < MaxFiles; i++)
            {
                stbFilename.Clear();
                stbFilename.Append(newBaseName);
                stbFilename.Append(selectedSeparator);
                stbFilename.Append(numList[i]);
                stbFilename.Append(files[i].FileExtension);
                string tempFilename = stbFilename.ToString();

                try
                {
                    // Copy overwrites an existing target, while File.Move throws IOException if
                    // the target exists. That error is caught below, logged, and the file is left
                    // in place.
                    if (deleteOriginal)
                    {
                        //Move File
                        File.Move(files[i].FolderFilenamePath, newFileFolder + tempFilename);
                        // The first argument is used as an increment, not a percentage:
                        // ProgressChanged adds it to the bar's value.
                        bgwRenamer.ReportProgress(1, "File renamed: " + tempFilename);
                    }
                    else
                    {
                        //Copy File
                        File.Copy(files[i].FolderFilenamePath, newFileFolder + tempFilename, true);
                        bgwRenamer.ReportProgress(1, "File copied: " + tempFilename);
                    }
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
                {
                    // A percentage of 0 logs the failure without advancing the bar, and the batch
                    // goes on to the next file.
                    bgwRenamer.ReportProgress(0, "Error on File " + files[i].FolderFilenamePath +
                        Environment.NewLine +
                        ex.Message);
                }

            }
            //Open output folder after going through all files
            bgwRenamer.ReportProgress(100, newFileFolder);
        }



        /// <summary>
        /// Routine executed after each progress report
        /// this is to display current state in the progress bar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bgwRenamer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            //Update Progress
            this.pbProgress.Value += e.ProgressPercentage;

            //Add item to listbox
            if (e.UserState != null)
                lvProgressUpdates.Items.Add(e.UserState);

            // A report of 100 marks the end of the batch, and its UserState is the output folder
            // path, which is passed to Process.Start to open it.
            if (e.ProgressPercentage == 100)
            {
                //Open new folder
                System.Diagnostics.Process.Start((string)e.UserState);
                //Play Beep
                SystemSounds.Beep.Play();
                //Clear current fields
                ClearFieldsForNewBatch();
                // Reset after clearing, since the final report of 100 was also added to the bar's
                // value.
                pbProgress.Value = 0.0;
                // The button was disabled when the batch started; enabling it here allows the next
                // batch.
                this.btnStartRenaming.IsEnabled = true;
            }
        }



        /// <summary>
        /// Resets steps 1 to 3 for a new batch. The numbering style, separator and replace option
        /// keep their selections.
        /// </summary>
        private void ClearFieldsForNewBatch()
        {
            //Clear progress listbox
            lvProgressUpdates.Items.Clear();

            //Step 1 clear
            FileToRename.ClearListOfFiles();
            // ItemsSource must be null before Items can be cleared; WPF throws if Items is changed
            // while ItemsSource is set.
            lvFileOrderPreview.ItemsSource = null;
            lvFileOrderPreview.Items.Clear();
            Step1_Ready = false;

            //Step 2 clear
            txtNewName.Text = string.Empty;
            // Set explicitly, because clearing an already-empty name raises no TextChanged event.
            Step2_Ready = false;

            //Step 3 clear
            txbOutputFolder.Text = string.Empty;
            Step3_Ready = false;

            //Set Focus on step 1
            tbStep1.Focus();
        }
        #endregion

        #region Helper methods
        /// <summary>
        /// Gets the selected numbering style and size and returns
        /// the number list as strings in an array.
        /// </summary>
        /// <param name="previewSize">the total items to be renamed</param>
        /// <returns></returns>
        private string[] GetNumberingList(uint previewSize)
        {
            // SelectedIndex is passed as the style number; this relies on cmbNumStyle listing
            // StyleDescriptions in NumStyle order.
            return NumberingStyles.NumberingList(previewSize, this.cmbNumStyle.SelectedIndex);
        }

        /// <summary>
        /// Gets the separator selected on the drop down list.
        /// </summary>
        /// <returns></returns>
        private string GetSelectedSeparator()
        {
            // The separator is read from the Tag of the selected ComboBoxItem, not its shown text.
            // A selection must exist; NamingFormChanged checks for one, and the start button is
            // reachable only when step 2 is ready.
            return ((ComboBoxItem)this.cmbSeparator.Items[this.cmbSeparator.SelectedIndex]).Tag.ToString();
        }

        /// <summary>
        /// Closes application when this window closes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closed(object sender, EventArgs e)
        {
            // Ends the whole application, not just this window.
            System.Windows.Application.Current.Shutdown();
        }
        #endregion

        private void btnAbout_Click(object sender, RoutedEventArgs e)
        {
            CreditsPage wCredits = new CreditsPage();
            // Modal, so the renaming window waits until the credits window closes.
            wCredits.ShowDialog();
        }
    }//End of Class
}//End of Namespace
