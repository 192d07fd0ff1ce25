/*
 * Each test drives FileToRename's static list through its add, remove, move and clear calls, then
 * reads it back to check order and contents. Paths and Item read the list as it stands at the time
 * of the call, so positions reflect every earlier step in the same test.
 */
using System.Linq;
using Xunit;

namespace Enumeration_Renomenclation.Tests
{
    /// <summary>
    /// FileToRename keeps one static list, so these tests share one class (never run in parallel)
    /// and each starts from an empty list.
    /// </summary>
    public class FileToRenameTests
    {
        public FileToRenameTests()
        {
            // xUnit builds a new instance of this class for each test, so this runs before every
            // test. Without it, files added by an earlier test would stay in the shared static
            // list.
            FileToRename.ClearListOfFiles();
        }

        private static string[] Paths()
        {
            return FileToRename.GetFilesToRename().Select(f => f.FolderFilenamePath).ToArray();
        }

        private static FileToRename Item(int index)
        {
            return FileToRename.GetFilesToRename()[index];
        }

        [Fact]
        public void AddingFiles_KeepsTheirOrder_AndSkipsAPathAlreadyInTheList()
        {
            FileToRename.AddFileToList(@"C:\a\one.txt");
            FileToRename.AddFileToList(@"C:\a\two.txt");
            // This repeats the first path, so the count stays at 2 instead of 3.
            FileToRename.AddFileToList(@"C:\a\one.txt");

            Assert.Equal(new[] { @"C:\a\one.txt", @"C:\a\two.txt" }, Paths());
            Assert.Equal(2, FileToRename.NumberOfFilesToRename);
        }

        [Fact]
        public void RemovingTheSelectedFile_LeavesTheOthersInOrder()
        {
            FileToRename.AddFileToList(@"C:\a\one.txt");
            FileToRename.AddFileToList(@"C:\a\two.txt");
            FileToRename.AddFileToList(@"C:\a\three.txt");

            // At this point index 1 is two.txt.
            FileToRename.RemoveFileFromList(Item(1));

            Assert.Equal(new[] { @"C:\a\one.txt", @"C:\a\three.txt" }, Paths());
        }

        [Fact]
        public void MovingUpAndDown_SwapsWithTheNeighbour_ButTheEndsStayPut()
        {
            FileToRename.AddFileToList("A");
            FileToRename.AddFileToList("B");
            FileToRename.AddFileToList("C");

            // Index 1 holds A, so A swaps with B; index 1 then holds A again, so MoveDown swaps A
            // with C.
            FileToRename.MoveUp(Item(1));
            Assert.Equal(new[] { "B", "A", "C" }, Paths());
            FileToRename.MoveDown(Item(1));
            Assert.Equal(new[] { "B", "C", "A" }, Paths());

            // B is already first and A is already last, so neither call changes the order.
            FileToRename.MoveUp(Item(0));
            FileToRename.MoveDown(Item(2));
            Assert.Equal(new[] { "B", "C", "A" }, Paths());
        }

        [Fact]
        public void ShownName_IsTheTextAfterTheLastBackslash_AndTheExtensionKeepsItsDot()
        {
            FileToRename.AddFileToList(@"C:\Photos\beach.JPG");

            Assert.Equal("beach.JPG", Item(0).ToString());
            // The extension keeps its upper-case letters.
            Assert.Equal(".JPG", Item(0).FileExtension);
        }

        [Fact]
        public void ClearingForANewBatch_EmptiesTheList()
        {
            FileToRename.AddFileToList(@"C:\a\one.txt");

            FileToRename.ClearListOfFiles();

            Assert.Empty(FileToRename.GetFilesToRename());
            Assert.Equal(0, FileToRename.NumberOfFilesToRename);
        }
    }
}
