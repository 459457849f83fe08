using System;
using System.IO;


namespace Caldalix
{
    /// <summary>
    /// Represents a temporary file, which will auto-delete when out of scope
    /// <example> 
    /// <code>
    /// using (TempFileDisposer temp = new TempFileDisposer()){
    ///     Console.WriteLine(temp.Path);
    /// } // temp file erased when falls out of scope
    /// </code>
    /// </example>
    /// </summary>
    public class TempFileDisposer : IDisposable
    {
        private readonly DirectoryInfo directory;
        private readonly FileInfo file;

        public TempFileDisposer()
            : this(false)
        {
        }

        public TempFileDisposer(bool directory)
        {
            // GetTempFileName creates an empty file, so the path is unique before it is reused.
            FileInfo file = new FileInfo(System.IO.Path.GetTempFileName());
            if (directory)
            {
                string path = file.FullName;
                // The file must be removed before a directory of the same name can be created.
                file.Delete(); // need to get rid of actual file
                this.directory = Directory.CreateDirectory(path);
            }
            else
            {
                this.file = file;
            }
        }

        public bool IsDirectory
        {
            // Exactly one of directory and file is set by the constructor.
            get { return directory != null && file == null; }
        }

        public string Path
        {
            get
            {
                if (IsDirectory)
                {
                    return directory.FullName;
                }
                else
                {
                    return file.FullName;
                }
            }
        }


        public void Dispose()
        {
            // Directory mode deletes recursively, including anything the caller placed inside.
            if (IsDirectory)
            {
                if (directory.Exists)
                    directory.Delete(true);
            }
            else
            {
                // Calling Dispose again is harmless because Exists is checked first.
                if (file.Exists)
                    file.Delete();
            }
        }
    }
}
