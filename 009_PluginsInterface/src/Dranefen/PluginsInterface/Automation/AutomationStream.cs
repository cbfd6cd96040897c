using System;
using System.IO;
using System.Drawing;
using System.Runtime.CompilerServices;
using Dranefen.General;

namespace Dranefen.PluginsInterface.Automation
{
	/// <summary>
	/// automation stream is used for improved IO performance
	/// it also allows non destructive IO operations so that the rollback function can be called 
	/// </summary>
	public sealed class AutomationStream
		: IDisposable
	{
		#region enumerations

		/// <summary>
		/// the types of object that could be cached
		/// </summary>
		private enum CachedObjectTypes
		{
			/// <summary>
			/// none have been cached
			/// </summary>
			NONE,

			/// <summary>
			/// a cached string
			/// </summary>
			FILENAME,

			/// <summary>
			/// cached file attributes
			/// </summary>
			FILEATTRIBUTES,

			/// <summary>
			/// cached file creation and modification dates
			/// </summary>
			FILEDATETIME,

			/// <summary>
			/// cached graphical data
			/// </summary>
			IMAGEDATA,

			/// <summary>
			/// cached binary stream
			/// </summary>
			FILESTREAM
		}


        #endregion

        #region class variables

        /// <summary>
        /// the number of times a cached object may be loaded
        /// </summary>
        private static int cacheLimit = 3;

        #endregion

        #region instance variables

        /// <summary>
        /// the file which has been opened by this automation stream
        /// </summary>
        private FilenameBuilder affectedFile;

        /// <summary>
        /// the file name of the affected file at the time of the backup
        /// </summary>
        private string originalFileName;

        /// <summary>
        /// the file name of the backup file
        /// </summary>
        private string backupFileName;

        /// <summary>
        /// flag signifies whether or not the back-up file has been created
        /// </summary>
        private bool backupCreated;

        /// <summary>
        /// holds the binary image data for the affected file
        /// </summary>
        private MemoryStream fileStream;

        /// <summary>
        /// holds the graphical data for the affectected file
        /// </summary>
        private Bitmap imageData;

        /// <summary>
        /// holds the filename builder for automation stream
        /// </summary>
        private FilenameBuilder cumulativeFileName;

        /// <summary>
        /// cumulative file attributes of the affected file
        /// </summary>
        private System.IO.FileAttributes fileAttributes;

        /// <summary>
        /// creation and modification dates of the file
        /// </summary>
        private FileDateTime fileDates;

        /// <summary>
        /// number of accessible cached graphical data objects
        /// </summary>
        private int imageDataAccesses;

        /// <summary>
        /// number of accessible cached binary data objects
        /// </summary>
        private int fileStreamAccesses;

        /// <summary>
        /// holds the number of accessible cached attrubtes
        /// </summary>
        private int fileAttributesAccesses;

        /// <summary>
        /// number of accessible cached dates
        /// </summary>
        private int fileDatesAccesses;

        /// <summary>
        /// number of accessible cached filenames
        /// </summary>
        private int fileNameAccesses;

        /// <summary>
        /// specifies whether or not the graphical data for the file was loaded
        /// </summary>
        private bool imageDataLoaded;

        /// <summary>
        /// specifies whether or not the definitive affected file name was retrieved
        /// </summary>
        private bool fileNameLoaded;

        /// <summary>
        /// specified whether not the file creation and modification dates were loaded
        /// </summary>
        private bool fileDatesLoaded;

        /// <summary>
        /// flag specifying whether not the file attributes were loaded
        /// </summary>
        private bool fileAttributesLoaded;

        /// <summary>
        /// flag specifying whether or not file binary stream was loaded
        /// </summary>
        private bool fileStreamLoaded;

        /// <summary>
        /// holds the type of the object that is currently cached
        /// </summary>
        private CachedObjectTypes cachedObjectType;

        #endregion

        #region properties

        /// <summary>
        /// returns true if the filename of the file was loaded successfully 
        /// false otherwise
        /// </summary>
        public bool FileNameLoaded
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fileNameLoaded; }
        }

        /// <summary>
        /// returns true if the file attributes of the file were loaded successfully 
        /// false otherwise
        /// </summary>
        public bool FileAttributesLoaded
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fileAttributesLoaded; }
        }

        /// <summary>
        /// cumulative file creation and modification dates
        /// </summary>
        public bool FileDatesLoaded
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fileDatesLoaded; }
        }

        /// <summary>
        /// cumulative graphical data
        /// </summary>
        public bool ImageDataLoaded
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return imageDataLoaded; }
        }

        /// <summary>
        /// cumulative binary stream for the file
        /// </summary>
        public bool FileStreamLoaded
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fileStreamLoaded; }
        }

        /// <summary>
        /// exposes the cumulative file name
        /// </summary>
        public FilenameBuilder CumulativeFileName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (fileNameLoaded || fileNameAccesses >= cacheLimit) { }
                else
                {
                    try
                    {
                        if (System.IO.File.Exists(affectedFile.FullName))
                        {
                            cumulativeFileName = affectedFile.Clone();
                            fileNameLoaded = true;
                        }

                        else
                        {
                            cumulativeFileName = null;
                            fileNameLoaded = false;

                            throw new Exception(a.j(""));
                        }
                    }

                    catch
                    {
                        cumulativeFileName = null;
                        fileNameLoaded = false;

                        throw new Exception(a.j("RgBpAGwAZQBuAGEAbQBlACAAYwBvAHUAbABkACAAbgBvAHQAIABiAGUAIABsAG8AYQBkAGUAZAAhAA=="));
                    }

                    finally { fileNameAccesses++; }
                }

                return cumulativeFileName;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                cumulativeFileName = value;
                fileNameLoaded = true;
                fileNameAccesses = 1;
            }
        }

        /// <summary>
        /// exposes the cumulative image object
        /// </summary>
        public Bitmap CumulativeImageData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (imageDataLoaded || imageDataAccesses >= cacheLimit) { }
                else
                {
                    try
                    {
                        if (cachedObjectType != CachedObjectTypes.IMAGEDATA)
                            CommitPendingCache();

                        imageData = System.Drawing.Image.FromStream(CumulativeFileStream, false, false) as Bitmap;
                        imageDataLoaded = true;
                        SetCachedObjectType(CachedObjectTypes.IMAGEDATA);
                    }

                    catch
                    {
                        imageData = null;
                        imageDataLoaded = false;

                        throw new Exception(a.j("SQBtAGEAZwBlACAAYwBvAHUAbABkACAAbgBvAHQAIABiAGUAIABsAG8AYQBkAGUAZAAhAA=="));
                    }

                    finally { imageDataAccesses++; }
                }

                return imageData;
            }
        }

        /// <summary>
        /// exposes the cumulative filesystem attributes on the affectied file
        /// </summary>
        public System.IO.FileAttributes CumulativeFileAttributes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (fileAttributesLoaded) { }
                else if (fileAttributesAccesses >= cacheLimit) { }
                else
                {
                    try
                    {
                        fileAttributes = new FileInfo(affectedFile.FullName).Attributes;
                        fileAttributesLoaded = true;
                    }

                    catch
                    {
                        fileAttributesLoaded = false;

                        throw new Exception(a.j("RgBpAGwAZQAgAGEAdAB0AHIAaQBiAHUAdABlAHMAIABjAG8AdQBsAGQAIABuAG8AdAAgAGIAZQAgAGwAbwBhAGQAZQBkACEA"));
                    }

                    finally { fileAttributesAccesses++; }
                }

                return fileAttributes;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                fileAttributes = value;
                fileAttributesLoaded = true;
                fileAttributesAccesses = 1;
            }
        }

        /// <summary>
        /// exposes the cumulative file creation and modification dates on the affected file
        /// </summary>
        public FileDateTime CumulativeFileDates
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (fileDatesLoaded) { }
                else if (fileDatesAccesses >= cacheLimit) { }
                else
                {
                    try
                    {
                        fileDates = new FileDateTime();
                        fileDates.Created = System.IO.File.GetCreationTime(affectedFile.FullName);
                        fileDates.LastModified = System.IO.File.GetLastWriteTime(affectedFile.FullName);
                        fileDates.LastAccessed = System.IO.File.GetLastAccessTime(affectedFile.FullName);
                        fileDatesLoaded = true;
                    }

                    catch
                    {
                        fileDatesLoaded = false;

                        throw new Exception(a.j("RgBpAGwAZQAgAGQAYQB0AGUAcwAgAGMAbwB1AGwAZAAgAG4AbwB0ACAAYgBlACAAbABvAGEAZABlAGQAIQA="));
                    }

                    finally { fileDatesAccesses++; }
                }

                return fileDates;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                fileDates = value;
                fileDatesLoaded = true;
                fileDatesAccesses = 1;
            }
        }

        /// <summary>
        /// exposes the binary stream for the affected file
        /// </summary>
        public MemoryStream CumulativeFileStream
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // pending image edits go into the stream before it is read
                if (cachedObjectType == CachedObjectTypes.IMAGEDATA)
                {
                    CommitPendingCache();
                    SetCachedObjectType(CachedObjectTypes.FILESTREAM);
                }

                if (fileStreamLoaded) { }
                else if (fileStreamAccesses >= cacheLimit) { }
                else
                {
                    try
                    {
                        if (cachedObjectType != CachedObjectTypes.NONE)
                            CommitPendingCache();

                        if (fileStream != null)
                            fileStream.Close();

                        FileStream sysStream = new FileStream(affectedFile.FullName, FileMode.Open, FileAccess.Read, FileShare.Read);
                        byte[] bytes = new byte[sysStream.Length];
                        int count = sysStream.Read(bytes, 0, bytes.Length);
                        fileStream = new MemoryStream();
                        fileStream.Write(bytes, 0, count);
                        sysStream.Close();
                        fileStream.Seek(0, SeekOrigin.Begin);
                        SetCachedObjectType(CachedObjectTypes.FILESTREAM);
                        fileStreamLoaded = true;
                    }

                    catch
                    {
                        fileStream = null;
                        fileStreamLoaded = false;

                        throw new Exception(a.j("RgBpAGwAZQAgAHMAdAByAGUAYQBtACAAYwBvAHUAbABkACAAbgBvAHQAIABiAGUAIABsAG8AYQBkAGUAZAAhAA=="));
                    }

                    finally { fileStreamAccesses++; }
                }

                return fileStream;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (imageData != null)
                    imageData.Dispose();

                imageData = null;
                imageDataLoaded = false;
                imageDataAccesses = 0;

                if (fileStream != null)
                    fileStream.Dispose();

                fileStream = value;
                fileStreamAccesses = 1;
                fileStreamLoaded = true;
                SetCachedObjectType(CachedObjectTypes.FILESTREAM);
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// saves the image data in the memory stream
        /// </summary>
        /// <retruns>
        /// the result of the file processing
        /// </retruns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExecutionResult CommitImageDataChanges()
        {
            try
            {
                if (!imageDataLoaded)
                    return ExecutionResult.Failure;

                else if (null != imageData)
                {
                    MemoryStream fileMemoryStream = new MemoryStream();
                    imageData.Save(fileMemoryStream, imageData.RawFormat);
                    fileMemoryStream.Seek(0, SeekOrigin.Begin);

                    if (null != fileStream)
                        fileStream.Close();

                    fileStream = fileMemoryStream;
                    return ExecutionResult.Success;
                }

                else
                    return ExecutionResult.Failure;
            }

            catch
            {
                return ExecutionResult.Failure;
            }

            finally
            {
                ClearImageData();
            }
        }


        
        /// <summary>
        /// saves the binary stream for the affected file
        /// </summary>
        /// <returns>
        /// the result of the file processing
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExecutionResult CommitFileStreamChanges()
        {
            try
            {
                FileStream fileSysStream;

                if (FileStreamLoaded)
                {
                    if (fileStream == null)
                        throw new ArgumentNullException(a.j("UwB0AHIAZQBhAG0AIABuAG8AdAAgAGwAbwBhAGQAZQBkAA=="));

                    else
                    {
                        if (cachedObjectType != CachedObjectTypes.NONE)
                            CommitPendingCache();

                        fileSysStream = new FileStream(affectedFile.FullName, FileMode.Create, FileAccess.Write, FileShare.Read);
                        fileStream.WriteTo(fileSysStream);
                        fileSysStream.Close();
                        return ExecutionResult.Success;
                    }
                }

                else
                    return ExecutionResult.Success;
            }

            finally
            {
                ClearFileStream();
            }
        }


        /// <summary>
        /// edits the affected file's filename in the filesystem
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExecutionResult CommitFileNameChanges()
        {
            try
            {
                if (FileNameLoaded)
                {
                    if (cumulativeFileName == null)
                        throw new ArgumentNullException(a.j(""));

                    if (null != fileStream)
                        CommitFileStreamChanges();

                    System.IO.File.Move(affectedFile.FullName, CumulativeFileName.FullName);
                    affectedFile.FullName = cumulativeFileName.FullName;
                    return ExecutionResult.Success;
                }

                else
                    return ExecutionResult.Success;
            }

            finally
            {
                ClearFileName();
            }
        }

        /// <summary>
        /// writes the cached filesystem attributes to the disk 
        /// </summary>
        /// <returns>
        /// the result of the file processing
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExecutionResult CommitFileAttributesChanges()
        {
            FileInfo sysFile;

            try
            {
                if (fileAttributesLoaded)
                    if (null != fileStream)
                    {
                        // write and close the cached stream before the attributes are written
                        CommitFileStreamChanges();
                        sysFile = new FileInfo(affectedFile.FullName);
                        sysFile.Attributes = fileAttributes;
                        return ExecutionResult.Success;
                    }

                    else
                    {
                        sysFile = new FileInfo(affectedFile.FullName);
                        sysFile.Attributes = fileAttributes;
                        return ExecutionResult.Success;
                    }

                else
                    return ExecutionResult.Success;
            }

            finally
            {
                ClearFileAttributes();
            }
        }

        /// <summary>
        /// saves the file creation and modification dates to the filesystem
        /// </summary>
        /// <returns>
        /// the result of the file processing
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExecutionResult CommitFileDatesChanges()
        {
            try
            {
                if (!fileDatesLoaded)
                    return ExecutionResult.Success;

                else if (null != fileStream)
                    CommitFileStreamChanges();

                WriteFileDates(affectedFile, fileDates);
                return ExecutionResult.Success;
            }

            finally
            {
                ClearFileDates();
            }
        }

        /// <summary>
        /// releases the cached graphical data
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearImageData()
        {
            if (null != imageData)
                imageData.Dispose();

            imageDataLoaded = false;
            imageDataAccesses = 0;
        }

        /// <summary>
        /// clears the cached filesystem stream
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearFileStream()
        {
            if (null != fileStream)
                fileStream.Close();

            fileStream = null;
            fileStreamLoaded = false;
            fileStreamAccesses = 0;
            SetCachedObjectType(CachedObjectTypes.FILESTREAM);
        }

        /// <summary>
        /// clears the cached filenames
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearFileName()
        {
            cumulativeFileName = null;
            fileNameLoaded = false;
            fileNameAccesses = 0;
        }

        /// <summary>
        /// clears cached filesytem attributes
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearFileAttributes()
        {
            fileAttributesLoaded = false;
            fileAttributesAccesses = 0;
        }

        /// <summary>
        /// clears cached filesystem creation and modification dates
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearFileDates()
        {
            fileDatesLoaded = false;
            fileDatesAccesses = 0;
        }

        /// <summary>
        /// writes the cached filesystem creation and modification dates to the specified file
        /// </summary>
        /// <param name="filekeeper">file keeper containing the affected file</param>
        /// <param name="dates">the cached dates to write to the file</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteFileDates(FilenameBuilder filekeeper, FileDateTime dates)
        {
            if (!fileDatesLoaded)
                return;

            if (!System.IO.File.GetCreationTime(filekeeper.FullName).Equals(dates.Created))
                System.IO.File.SetCreationTime(filekeeper.FullName, dates.Created);

            if (!System.IO.File.GetLastWriteTime(filekeeper.FullName).Equals(dates.LastModified))
                System.IO.File.SetLastWriteTime(filekeeper.FullName, dates.LastModified);

            if (!System.IO.File.GetLastAccessTime(filekeeper.FullName).Equals(dates.LastAccessed))
                System.IO.File.SetLastAccessTime(filekeeper.FullName, dates.LastAccessed);
        }

        /// <summary>
        /// writes the cached graphical data into the stream if it is the currently cached object
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CommitPendingCache()
        {
            if (cachedObjectType == CachedObjectTypes.NONE)
                return;

            if (cachedObjectType == CachedObjectTypes.IMAGEDATA)
                CommitImageDataChanges();
        }

        /// <summary>
        /// sets the state of the load cache
        /// </summary>
        /// <param name="flag"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetCachedObjectType(CachedObjectTypes flag)
        {
            cachedObjectType = flag; 
        }

        /// <summary>
        /// disposes the cached files and frees other temporaral resources
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DiscardCachedData()
        {
            ClearImageData();
            ClearFileStream();
            ClearFileName();
            ClearFileAttributes();
            ClearFileDates();
        }

        /// <summary>
        /// commits all cached data to the filesystem and closes cached resources 
        /// releases the filesystem streams
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CommitAllChanges()
        {
            if (cachedObjectType != CachedObjectTypes.NONE)
                CommitPendingCache();

            CommitFileStreamChanges();
            CommitFileAttributesChanges();
            CommitFileDatesChanges();
            CommitFileNameChanges();
        }

        /// <summary>
        /// close the automation stream and free dynamically claimed resources
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// close the automation stream and free dynamically claimed resources
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Close()
        {
            // save the cached changes
            CommitAllChanges();
            // release the resources
            DeleteBackup();
        }

        /// <summary>
        /// exposes the file currently being processed by the stream
        /// only this file can be modified, thus it can be aexposed freely 
        /// as no problems/vulnerabilities will arise due its exposure
        /// </summary>
        public FilenameBuilder AffectedFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return affectedFile; }
        }

        /// <summary>
        /// moves the chached file to a new file location
        /// </summary>
        /// <param name="targetFilename">the target filename of the moved file</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Move(string targetFilename)
        {
            try
            {
                CommitAllChanges();
                System.IO.File.Move((string)affectedFile, targetFilename);

                // cache the definitive new filename
                // if we do not cache it, we will not be able to reflect
                // the changes in the filename builder object at the plugin
                affectedFile.FullName = targetFilename;
            }

            catch (Exception ex)
            {
                throw new Exception(string.Format(a.j(""), ex.Message), ex);
            }
        }

        /// <summary>
        /// copies the AFFECTED file to the specified location
        /// the plugin cannot alter the source file its only the 
        /// destination file that it can access
        /// </summary>
        /// <param name="targetFilename">the favored full pathname and name of the file</param>
        /// <param name="overwriteExisting">if true, the target file will be ovewritten</param>
        /// <param name="focusOnCopiedFile">specifies whether or not the affected file filename should be changed to the newly created one</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Copy(string targetFilename, 
            bool overwriteExisting, 
            bool focusOnCopiedFile)
        {
            try
            {
                CommitAllChanges();

                if (!overwriteExisting
                    && System.IO.File.Exists(targetFilename))
                    throw new Exception(a.j(""));

                System.IO.File.Copy((string)affectedFile, targetFilename, overwriteExisting);
            
                // cache the definitive new filename
                if(focusOnCopiedFile)
                    affectedFile.FullName = targetFilename;
            }

            catch (Exception ex)
            {
                throw new Exception(string.Format(a.j(""), ex.Message), ex);
            }
        }

        /// <summary>
        /// backs up the original AFFECTED file so that we can restore it from the backup in the future
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Backup()
        {
            try
            {
                CommitAllChanges();
                DeleteBackup();

                originalFileName = affectedFile.FullName;
                backupFileName = 
                    string.Format(a.j("ewAwAH0ALgBiAGEAYwBrAHUAcAA="), 
                    affectedFile.FullName);

                // backup the file
                System.IO.File.Copy(originalFileName, backupFileName);
                backupCreated = true;
            }

            // translate the exception mesage
            catch (Exception ex)
            {
                throw new Exception(string.Format(a.j(""), ex.Message), ex);
            }
        }

        /// <summary>
        /// restores the file from the previously performed backup
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Restore()
        {
            try
            {
                DiscardCachedData();

                if (backupCreated)
                {
                    if (System.IO.File.Exists(affectedFile.FullName))
                        System.IO.File.Delete(affectedFile.FullName);

                    System.IO.File.Copy(backupFileName, originalFileName, true);
              
                    affectedFile.FullName = originalFileName;
                }

                else
                    throw new Exception(a.j("TgBvACAAYgBhAGMAawB1AHAAIAB0AG8AIAByAGUAcwB0AG8AcgBlACAAZgByAG8AbQAuAA=="));
            }

            // translate the exception mesage
            catch (Exception ex)
            {
                throw new Exception(string.Format(a.j(""), ex.Message), ex);
            }
        }

        /// <summary>
        /// deletes the backup file if one has been created
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteBackup()
        {
            if (backupCreated)
                System.IO.File.Delete(backupFileName);

            backupCreated = false;
        }

        #endregion
    }
}
