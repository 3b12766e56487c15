using System;
using System.IO;
using Windows.Storage;
using Xunit;

namespace McgInterop.Tests
{
    public sealed class StorageTests : IDisposable
    {
        private readonly DirectoryInfo m_directory = Directory.CreateTempSubdirectory();
        private readonly string m_file;
        private readonly string m_subfolder;

        public StorageTests()
        {
            m_file = Path.Combine(m_directory.FullName, "a.txt");
            m_subfolder = Path.Combine(m_directory.FullName, "sub");
            File.WriteAllText(m_file, "a");
            Directory.CreateDirectory(m_subfolder);
        }

        public void Dispose()
        {
            m_directory.Delete(true);
        }

        [Fact]
        public void GetFileAsyncGivesTheFileOrFileNotFound()
        {
            StorageFolder folder = WinRT.Activation.GetFolderFromPath(m_directory.FullName);

            // The stub and the IStorageFolder interface call must give the same path. A missing
            // name fails only at GetResults, where the operation's work runs.
            Assert.Equal(m_file, IStorageFolder__Impl.StubClass.GetFileAsync(folder, "a.txt").GetResults().Path);
            Assert.Equal(m_file, ((IStorageFolder)folder).GetFileAsync("a.txt").GetResults().Path);
            Assert.Throws<FileNotFoundException>(() => IStorageFolder__Impl.StubClass.GetFileAsync(folder, "missing.txt").GetResults());
        }

        [Fact]
        public void GetItemAsyncGivesAFileOrAFolder()
        {
            StorageFolder folder = WinRT.Activation.GetFolderFromPath(m_directory.FullName);

            Assert.Equal(m_file, Assert.IsType<StorageFile>(IStorageFolder__Impl.StubClass.GetItemAsync(folder, "a.txt").GetResults()).Path);
            // GetItemAsync picks the RCW class by what exists on disk: a folder for sub, a file
            // for a.txt.
            Assert.Equal(m_subfolder, Assert.IsType<StorageFolder>(IStorageFolder__Impl.StubClass.GetItemAsync(folder, "sub").GetResults()).Path);
            Assert.Throws<FileNotFoundException>(() => IStorageFolder__Impl.StubClass.GetItemAsync(folder, "missing").GetResults());
        }
    }
}
