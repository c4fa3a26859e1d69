/*
 * Gzip-compresses and decompresses data in three forms: byte arrays, MemoryStreams and files on
 * disk. Each pair works on one form, so output of CompressBinary feeds DecompressBinary,
 * CompressStream feeds DecompressStream, and CompressFile feeds DecompressFile. No method lets an
 * exception escape. The array and stream methods return null both for rejected input and for any
 * failure, and the file methods return false.
 */
using System.Linq;
using System.IO;
using System.IO.Compression;

namespace DeploymentTools
{
    /// <summary>
    /// 使用Gzip进行数据压缩的类
    /// </summary>
    public class MSGzip
    {

        # region byte数据压缩、解压缩
        /// <summary>
        /// 压缩一个byte数组
        /// </summary>
        /// <param name="sourceBuffer">原始byte数组</param>
        /// <returns>压缩的byte数组</returns>
        public static byte[] CompressBinary(byte[] sourceBuffer)
        {
            // A null or zero-length array is rejected before any stream is built, so a null result
            // means either no input or a failed compression.
            if (sourceBuffer == null || sourceBuffer.Length == 0)
            {
                return null;
            }
            byte[] bCompress = null;
            try
            {
                //建立目标位置
                using (MemoryStream ms = new MemoryStream())
                {
                    //GZipStream压缩方法
                    using (GZipStream compressStream = new GZipStream(
                        ms,CompressionMode.Compress, true))
                    {
                        compressStream.Write(sourceBuffer, 0, sourceBuffer.Length);
                    }
                    // The array is taken only after the inner using has disposed the GZipStream,
                    // because disposing writes the last compressed block and the gzip footer into
                    // ms; reading earlier would give truncated data. Passing true for leaveOpen
                    // keeps ms open for this ToArray call.
                    bCompress = ms.ToArray();     //重新创建，因为压缩后GZipStream
                }                                 //已经把目标流改变了
            }
            catch
            {
                // Any exception during compression is swallowed and reported only as null.
                return null;
            }
            return bCompress;  //因为此时的Stream已经关闭了，所以需要重新复制一份内存
        }
        /// <summary>
        /// 解压缩
        /// </summary>
        /// <param name="sourceBuffer">原始byte数组</param>
        /// <returns>解压后的byte数组</returns>
        public static byte[] DecompressBinary(byte[] sourceBuffer)
        {
            if (sourceBuffer == null || sourceBuffer.Length == 0)
            {
                return null;
            }
            byte[] array = null;
            try
            {
                using (MemoryStream OutMemory = new MemoryStream())
                {
                    using (MemoryStream InMemory = new MemoryStream(sourceBuffer))
                    {
                        // Because leaveOpen is true, disposing decompressStream does not close
                        // InMemory; the outer using blocks close the memory streams.
                        using (GZipStream decompressStream = new GZipStream(
                            InMemory, CompressionMode.Decompress, true))
                        {
                            byte[] bDecompress = new byte[1024];  //1Kb的缓冲存储器
                            int len;
                            // The loop reads 1024 bytes at a time until Read returns 0 at the end
                            // of the decompressed data, appending each piece to OutMemory, so
                            // output size is not bounded by the buffer. Data that is not valid
                            // gzip throws here and becomes null through the catch.
                            while ((len = decompressStream.Read(bDecompress, 0, bDecompress.Length)) > 0)
                            {
                                OutMemory.Write(bDecompress, 0, len);
                            }
                        }
                        // Runs while OutMemory is still inside its using block, copying every byte
                        // written to it.
                        array = OutMemory.ToArray();
                    }
                }
            }
            catch
            {
                return null;
            }
            return array;
        }

        #endregion        

        #region 流数据压缩、解压缩
        
        /// <summary>
        /// 压缩一个流
        /// </summary>
        /// <param name="sourceStream">原始流数据</param>
        /// <returns>压缩过后的流</returns>
        public static MemoryStream CompressStream(MemoryStream sourceStream)
        {
            // Only null is rejected here; unlike CompressBinary, an empty stream still goes on to
            // compression.
            if (sourceStream == null)
            {
                return null;
            }
            MemoryStream result = null;
            try
            {
                result = new MemoryStream();
                using (GZipStream compressStream = new GZipStream(result,
                        CompressionMode.Compress, true))
                {
                    // ToArray takes the whole content of sourceStream whatever its Position is, so
                    // the caller need not rewind it. Disposing compressStream at the end of the
                    // using flushes the final block into result, which stays open because
                    // leaveOpen is true.
                    compressStream.Write(sourceStream.ToArray(),
                       0, (int)sourceStream.Length);
                }

            }
            catch
            {
                return null;
            }              
            // result's Position is left after the last compressed byte; a caller reading from it,
            // rather than calling ToArray, must seek to 0 first.
            return result;
        }

        /// <summary>
        /// 解压缩
        /// </summary>
        /// <param name="sourceStream">流数据</param>
        /// <returns>解压好的流</returns>
        public static MemoryStream DecompressStream(MemoryStream sourceStream)
        {
            if (sourceStream == null)
            {
                return null;
            }
            MemoryStream result = null;
            try
            {
                result = new MemoryStream();
                // Rewinding lets a stream just returned by CompressStream, whose position sits at
                // its end, be decompressed from its first byte.
                sourceStream.Seek(0, SeekOrigin.Begin);
                using (GZipStream decompressStream = new GZipStream(
                    sourceStream, CompressionMode.Decompress, true))
                {
                    byte[] bDecompress = new byte[1024];  //1Kb的缓冲存储器
                    int len;
                    while ((len = decompressStream.Read(
                       bDecompress, 0, bDecompress.Length)) > 0)
                    {
                        result.Write(bDecompress, 0, len);
                    }
                }

            }
            catch
            {
                return null;
            }
            // As with CompressStream, the returned stream is positioned after the last
            // decompressed byte.
            return result;
        }

        #endregion

        #region FullPath路径数据压缩、解压缩
        /// <summary>
        /// 压缩一个文件
        /// </summary>
        /// <param name="sourceFile">源文件</param>
        /// <param name="zipFile">压缩后保存的文件</param>
        /// <returns>是否压缩成功</returns>
        public static bool CompressFile(string sourceFile, string zipFile)
        {
            bool result = false;
            // A missing source returns false before zipFile is touched.
            if (!File.Exists(sourceFile))
            {
                return result;
            }
            
            FileStream sourceStream = null;
            FileStream targetStream = null;
            GZipStream compressStream = null;            
            try
            {
                sourceStream = new FileStream(sourceFile, FileMode.Open, FileAccess.Read);                
                // An existing zipFile is deleted and then created anew, so its previous content is
                // replaced rather than appended to.
                if (File.Exists(zipFile))
                {
                    File.Delete(zipFile);
                }               
                targetStream = new FileStream(zipFile, FileMode.Create, FileAccess.Write);
                // With leaveOpen true, closing compressStream does not close targetStream; the
                // finally block closes each stream itself.
                compressStream = new GZipStream(targetStream, CompressionMode.Compress, true);                
                byte[] buffer = new byte[1024]; //1Kb的缓冲存储器
                int len;
                while ((len = (sourceStream.Read(buffer,0,buffer.Length))) > 0)
                {
                    compressStream.Write(buffer, 0, len);
                }               
                // result becomes true only after every source byte has gone to the compressor; an
                // exception from opening, deleting or writing leaves it false.
                result = true;
              
            }
            catch
            {
                result = false;              
            }
            finally
            {
                // compressStream is closed first because closing it writes the remaining
                // compressed data and the gzip footer into targetStream, which must still be open
                // then. Each stream is closed only if it was created before any exception.
                if (compressStream != null)
                {
                    compressStream.Close();
                }
                if (sourceStream != null)
                {
                    sourceStream.Close();
                }
                if (targetStream != null)
                {
                    targetStream.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// 解压缩gzip文件
        /// </summary>
        /// <param name="zipFile">压缩文件</param>
        /// <param name="outFile">解压后的目标文件</param>
        /// <returns>是否解压成功</returns>
        public static bool DecompressFile(string zipFile, string outFile)
        {
            bool result = false;           
            // Mirrors CompressFile with the roles swapped: the missing-input check, the
            // replacement of an existing output file and the false-on-exception result all work
            // the same way.
            if (!File.Exists(zipFile))
            {
                return result;
            }
            FileStream sourceStream = null;
            FileStream targetStream = null;
            GZipStream decompressStream = null;
            try
            {
                sourceStream = new FileStream(zipFile, FileMode.Open, FileAccess.Read);
                if (File.Exists(outFile))
                {
                    File.Delete(outFile);
                }
                targetStream = new FileStream(outFile, FileMode.Create, FileAccess.Write);
                // Here the GZipStream wraps the input file, and plain bytes go straight to
                // targetStream, so the output needs no final flush from decompressStream.
                decompressStream = new GZipStream(sourceStream, CompressionMode.Decompress, true);
                byte[] buffer = new byte[1024]; //1Kb的缓冲存储器
                int len;
                while ((len = (decompressStream.Read(buffer, 0, buffer.Length))) > 0)
                {
                    targetStream.Write(buffer, 0, len);
                }               
                result = true;
               
            }
            catch
            {
                result = false;            
            }
            finally
            {
                if (decompressStream != null)
                {
                    decompressStream.Close();
                }
                if (sourceStream != null)
                {
                    sourceStream.Close();
                }
                if (targetStream != null)
                {
                    targetStream.Close();
                }
            }
            return result;
        }

        #endregion

    }  
}
