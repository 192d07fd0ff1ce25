using System;
using System.Collections.Generic;
using System.Linq;

namespace Enumeration_Renomenclation
{
    /// <summary>
    /// One entry in the shared batch list. Identity is a per-process sequential ID, so Equals and
    /// GetHashCode ignore the path. AddFileToList is what keeps two entries from having the same
    /// path.
    /// </summary>
    public class FileToRename
    {
        private string originalFilename;
        private string folderFilenamePath;
        private int internalID;
        private string fileExtension;

        #region Static properties and methods

        private static int idGenerator = 0;
        /// <summary>
        /// A single static list is shared by every window. Its order is the numbering order used
        /// when renaming.
        /// </summary>
        private static List<FileToRename> ListOfFiles = new List<FileToRename>();

        private static int GetNewInternalID()
        {
            // Pre-increment means the first ID handed out is 1.
            return (++idGenerator);
        }
        /// <summary>
        /// Returns all the files that should go through the renaming process
        /// </summary>
        /// <returns></returns>
        public static FileToRename[] GetFilesToRename()
        {
            // Returns a new array each time. Callers reassign ItemsSource to this array so the
            // ListView shows the current order.
            return ListOfFiles.ToArray();
        }

        /// <summary>
        /// Returns the total number of files to be renamed.
        /// </summary>
        public static int NumberOfFilesToRename
        {
            get
            { return ListOfFiles.Count; }
        }

        /// <summary>
        /// Clears the current list of files to be renamed
        /// </summary>
        public static void ClearListOfFiles()
        {
            ListOfFiles.Clear();
        }

        /// <summary>
        /// Creates a new FileToRename object from the filename given and 
        /// adds it to the list if a file with the same path isnt on the list already.
        /// </summary>
        /// <param name="ofdFileName"></param>
        public static void AddFileToList(string ofdFileName)
        {
            bool alreadyinlist = false;
            //Check if file exists in the list
            foreach (FileToRename myFile in ListOfFiles)
            {
                // Exact, case-sensitive string match. Two spellings of the same path both get
                // added.
                if (myFile.CheckPathName(ofdFileName))
                {
                    alreadyinlist = true;
                    break;
                }
            }
            //Add file if it isnt already in the list
            if (!alreadyinlist)
            {
                FileToRename newFile = new FileToRename(ofdFileName);
                ListOfFiles.Add(newFile);
            }

        }

        /// <summary>
        /// Removes the item from the list if it exists
        /// </summary>
        /// <param name="fObj"></param>
        public static void RemoveFileFromList(FileToRename fObj)
        {
            ListOfFiles.Remove(fObj);
        }

        public static void MoveUp(FileToRename fObj)
        {
            int tempIndex = ListOfFiles.IndexOf(fObj);
            //Item was found on the list
            if (tempIndex > -1)
            {
                //First position doesnt move up
                if (tempIndex > 0)
                {
                    // Remove then Insert at index-1 swaps the item with its upper neighbour.
                    // Removing first shifts the later items left, so the neighbour ends up after
                    // it.
                    ListOfFiles.Remove(fObj);
                    tempIndex--;
                    ListOfFiles.Insert(tempIndex, fObj);
                }
            }
        }

        public static void MoveDown(FileToRename fObj)
        {
            int tempIndex = ListOfFiles.IndexOf(fObj);
            //Item was found on the list
            if (tempIndex > -1)
            {
                //If it isnt in the last position it moves down
                if (tempIndex < ListOfFiles.Count - 1)
                {
                    // After the Remove, index+1 is the slot just past the old neighbour. The guard
                    // above keeps that index within the list's count.
                    ListOfFiles.Remove(fObj);
                    tempIndex++;
                    ListOfFiles.Insert(tempIndex, fObj);
                }
            }
        }

        #endregion
        #region Public properties and methods
        public string FolderFilenamePath
        {
            get { return folderFilenamePath; }
        }

        public string FileExtension
        {
            get { return fileExtension; }
        }
        public FileToRename(string ofdFilename)
        {
            folderFilenamePath = ofdFilename;
            // Text after the last backslash. With no backslash, LastIndexOf gives -1, so the whole
            // string is kept.
            originalFilename = ofdFilename.Substring(ofdFilename.LastIndexOf("\\") + 1);
            internalID = GetNewInternalID();
            fileExtension = System.IO.Path.GetExtension(ofdFilename);//File extension including '.'
        }
        public override string ToString()
        {
            return originalFilename;
        }

        public override bool Equals(object obj)
        {
            return obj is FileToRename && ((FileToRename)obj).internalID == internalID;
        }

        public override int GetHashCode()
        {
            // Equal objects share an ID and, since the path never changes after construction, also
            // the same path, so equal objects hash alike.
            return (internalID + FolderFilenamePath).GetHashCode();
        }

        private bool CheckPathName(string ofdFilename)
        {
            return (FolderFilenamePath == ofdFilename);
        }
        #endregion

    }//End of Class

}//End of Namespace

//GetHashCode Override summary
//http://stackoverflow.com/questions/263400/what-is-the-best-algorithm-for-an-overridden-system-object-gethashcode/263416#263416
//http://msdn.microsoft.com/en-us/library/system.runtime.serialization.serializationinfo.addvalue.aspx#Y1166
