#region

using System;
using System.IO;

#endregion

namespace EllaDex.IF.AR.Useful
{
    /// <summary>
    /// Same members and behaviour as tFileSystem. Branevio uses this class through its fs field.
    /// </summary>
    public class FileSystem
    {
        public FileStream fFileStream;

        /// <summary>
        /// Neither this nor Dispose closes fFileStream. An open file stays open until fs_file_close
        /// or an fs_write call runs.
        /// </summary>
        ~FileSystem()
        {
        }

        public virtual void Dispose()
        {
        }

        /// <summary>
        /// Opens an existing file for reading and writing at position 0. IOException subtypes, such
        /// as a missing file, give false.
        /// </summary>
        public bool fs_file_open(string FileName) //abre un archivo, al que apunta objeto
        {
            fs_file_close();

            try
            {
                fFileStream = new FileStream(FileName, FileMode.Open, FileAccess.ReadWrite);
                /* apunta al archivo  */
                fFileStream.Position = 0;
                return true;
            }
            catch (System.IO.FileLoadException)
            {
                return false;
            }
            catch (System.IO.IOException)
            {
                return false;
            }
        }

        /// <summary>
        /// Does nothing when no stream was ever opened.
        /// </summary>
        public void fs_file_close() // cierra el archivo asiciado al objeto
        {
            try
            {
                fFileStream.Close(); /* cierra el stream  */
            }
            catch (NullReferenceException)
            {
            }
        }


        /// <summary>
        /// Returns null if no file was opened. After a close, ObjectDisposedException propagates.
        /// </summary>
        public byte[] fs_file_read() // lee el archivo al que asicia le objeto stream
        {
            try
            {
                var tam = (int) fFileStream.Length; //le paso el tamaño del archivo
                var archivo_leido = new byte[tam]; //llenar el vector con el contenido del archivo
                fFileStream.Position = 0;
                fFileStream.ReadExactly(archivo_leido, 0, tam);
                return archivo_leido; /*  retrono el vetor de bite  */
            }
            catch (System.NullReferenceException)
            {
                return null;
            }
            catch (System.IO.IOException)
            {
                return null;
            }
            catch (ArgumentNullException)
            {
                return null;
            }
        }

        /// <summary>
        /// Creates or truncates filename. Any exception, null data included, returns false.
        /// </summary>
        public bool fs_write(string filename, byte[] data) // escribe un archivo
        {
            fs_file_close();

            try
            {
                using var aFile = new FileStream(filename, FileMode.Create, FileAccess.Write);
                var file = new BinaryWriter(aFile);
                file.Write(data);
                file.Close();
                aFile.Close();
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Branevio.UploadCertCmd calls this with append true. Any exception returns false.
        /// </summary>
        public bool fs_write(string filename, byte[] data, bool append) // escribe un archivo
        {
            fs_file_close();

            try
            {
                var FileMode = System.IO.FileMode.Create;

                if (append)
                {
                    FileMode = System.IO.FileMode.Append;
                }

                using var aFile = new FileStream(filename, FileMode, FileAccess.Write);
                var file = new BinaryWriter(aFile);
                file.Write(data);
                file.Close();
                aFile.Close();
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
    }
}
