namespace Torvavo.Core
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// The product release builder is used to create instances files into 
    /// <see cref="ProductRelease"/> releases.
    /// </summary>
    public class ProductReleaseBuilder
    {
        /// <summary>
        /// Every option has a default, so Build works with any subset of the fluent calls. The
        /// filter defaults to FileConstants.AssemblyFilter.
        /// </summary>
        private string releaseName = string.Empty;
        private List<string> folders = new List<string>();
        private List<string> files = new List<string>();
        /// <summary>
        /// Left unset, this field takes the enum's default value, EnsureExists, so validation applies
        /// unless ValidateFiles turns it off.
        /// </summary>
        private FileSystemValidationOption fileSystemValidation;
        private string fileFilter = FileConstants.AssemblyFilter;

        /// <summary>
        /// Creates an instance of a <see cref="ProductReleaseBuilder"/>.
        /// </summary>
        /// <returns></returns>
        public static ProductReleaseBuilder ProductRelease()
        {
            return new ProductReleaseBuilder();
        }

        /// <summary>
        /// Gives the product release a name e.g. the version name.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public ProductReleaseBuilder Named(string name)
        {
            releaseName = name;
            return this;
        }

        /// <summary>
        /// Toggle on and off fs validation e.g. for when constructing a release from an arbitrary file system.
        /// </summary>
        /// <param name="validation"></param>
        /// <returns></returns>
        public ProductReleaseBuilder ValidateFiles(FileSystemValidationOption validation)
        {
            fileSystemValidation = validation;
            return this;
        }

        /// <summary>
        /// Includes all assemblies in the folder specified.
        /// </summary>
        /// <param name="folder"></param>
        /// <returns></returns>
        public ProductReleaseBuilder InFolder(string folder)
        {
            folders.Add(folder);
            return this;
        }

        /// <summary>
        /// Determines the search pattern for files in a specific folder.
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public ProductReleaseBuilder WithFilesLike(string filter)
        {
            // Only one filter is kept; a later call replaces the earlier one, and it applies to
            // every folder.
            fileFilter = filter;
            return this;
        }

        /// <summary>
        /// Includes all assemblies specified.
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public ProductReleaseBuilder WithFile(string file)
        {
            files.Add(file);
            return this;
        }

        /// <summary>
        /// Includes a list of files to form the assemblies of the product release.
        /// </summary>
        /// <param name="files"></param>
        /// <returns></returns>
        public ProductReleaseBuilder WithFiles(IEnumerable<string> files)
        {
            this.files.AddRange(files);
            return this;
        }

        /// <summary>
        /// Builds the product release.
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        /// Attempts to read the contents of a DirectoryInfo which does not exist could cause a large
        /// number of file not found exceptions and degrade performance.
        /// </remarks>
        public ProductRelease Build()
        {
            ProductRelease release = new ProductRelease()
                {
                    VersionName = releaseName
                };

            // Under EnsureExists, missing folders are skipped silently. Otherwise a missing folder
            // reaches GetFiles and throws.
            foreach (string folder in folders.Where(x => fileSystemValidation == FileSystemValidationOption.EnsureExists ? Directory.Exists(x) : true))
            {
                DirectoryInfo directory = new DirectoryInfo(folder);
                // GetFiles is top-level only; subfolders are not searched.
                FileInfo[] folderFiles = directory.GetFiles(fileFilter);

                foreach (FileInfo info in folderFiles)
                {
                    release.Add(CreateAssembly(info, fileSystemValidation));
                }
            }

            // Explicit files are added after folder files. A file that is both listed and inside a
            // scanned folder is added twice.
            foreach (string file in files.Where(x => fileSystemValidation == FileSystemValidationOption.EnsureExists ? File.Exists(x) : true))
            {
                release.Add(CreateAssembly(new FileInfo(file), fileSystemValidation));
            }

            return release;
        }

        private static ProductAssembly CreateAssembly(FileInfo info, FileSystemValidationOption validation)
        {
            string path = info.FullName;
            System.DateTime creationTime = info.CreationTimeUtc;
            // Without EnsureExists, the size is 0 and the checksum is empty, so the file need not exist
            // or be readable.
            long size = validation == FileSystemValidationOption.EnsureExists ? info.Length : 0; 
            // A checksum is computed only under EnsureExists, which means reading the entire file.
            string checksum = validation == FileSystemValidationOption.EnsureExists ? CreateChecksum(info.FullName) : string.Empty;
            return new ProductAssembly(path, creationTime, size, checksum);
        }

        private static string CreateChecksum(string path)
        {
            StringBuilder sb = new StringBuilder();

            // FileShare.ReadWrite lets the file be hashed while another process has it open for
            // writing.
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (MD5 md5 = MD5.Create())
                {
                    byte[] hash = md5.ComputeHash(stream);

                    for (int i = 0; i < hash.Length; i++)
                    {
                        // Each byte becomes two uppercase hex digits, so a 16-byte MD5 gives a
                        // 32-character string.
                        sb.Append(hash[i].ToString("X2"));
                    }
                }
            }

            return sb.ToString();
        }
    }
}
