/*
 * Converts objects to PHP serialization format and back with PHPRPC's PHPFormatter, working on a
 * caller's stream, on strings or on files. The string methods turn bytes into text and back with
 * Encoding.Default. Serialize and Deserialize must therefore run with the same system default
 * encoding for non-ASCII content to match. The file methods read back what PhpRpcSerializeSave
 * writes and convert the result with PHPConvert.ChangeType to the requested type.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using org.phprpc.util;

namespace DeploymentTools
{
    /// <summary>
    /// 使用Php的Serializer/Deserializer序列化与反序列化的类,用于减少用Xml序列化后文件过大的问题
    /// </summary>
    public class PhpSerializerOp
    {
        #region 针对流的处理

        /// <summary>
        /// 使用PHPRPC进行流序列化处理
        /// </summary>
        /// <param name="SerializeStream">数据流</param>
        /// <param name="o">要序列化的对象</param>
        /// <returns>序列化的数据流</returns>
        public static Stream PHPFormatterSerialize(Stream SerializeStream,
            object o)
        {
            PHPFormatter PhpSerializer = new PHPFormatter();
            // Only this method sets the formatter's Encoding explicitly; the others leave the
            // formatter's own setting.
            PhpSerializer.Encoding = System.Text.Encoding.Default;
            // Writing starts at the stream's current position and leaves it after the written
            // data. The same stream object is returned, so a caller that reads it back must seek
            // first.
            PhpSerializer.Serialize(SerializeStream, o);
            return SerializeStream;
        }           

        #endregion

        #region 针对对象的处理

        /// <summary>
        /// 对象序列化成字符串
        /// </summary>
        /// <param name="t">要序列化的对象</param>
        /// <returns>序列化出来的字符</returns>
        public static string Serialize(Object t)
        {
            
            using (MemoryStream SerializeStream = new MemoryStream())
            {
                PHPFormatter PhpSerializer = new PHPFormatter();
                PhpSerializer.Serialize(SerializeStream, t);
                // MemoryStream.ToArray still returns the buffer after Close, so the bytes can be
                // taken once the stream is closed.
                SerializeStream.Close();
                return System.Text.Encoding.Default.GetString(SerializeStream.ToArray());
            }            
        }
        /// <summary>
        /// 字符串反序列为对象(不使用泛型时)
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="s">字符串</param>
        /// <returns>反序列化出来的对象</returns>
        public static Object Deserialize(Type type, string s)
        {            
            using (MemoryStream DeserializeStream = new MemoryStream(
                System.Text.Encoding.Default.GetBytes(s)))
            {
                PHPFormatter PhpSerializer = new PHPFormatter();
                // The formatter's result is returned as is, with no conversion, so the caller
                // casts or converts it.
                return PhpSerializer.Deserialize(DeserializeStream);
            }
        }

        /// <summary>
        ///  字符串反序列为对象(使用泛型时)
        /// </summary>
        /// <typeparam name="T">目标对象</typeparam>
        /// <param name="s">字符串</param>
        /// <returns>反序列化出来的对象</returns>
        public static T Deserialize<T>(string s)
        {
            using (MemoryStream DeserializeStream = new MemoryStream(
                System.Text.Encoding.Default.GetBytes(s)))
            {
                PHPFormatter PhpSerializer = new PHPFormatter();
                // The plain cast throws InvalidCastException when the deserialized object is not a
                // T; unlike PhpRpcDeserialize<T>, no PHPConvert conversion happens here.
                return (T)PhpSerializer.Deserialize(DeserializeStream);
            }
        }
        #endregion

        #region 使用指定FullPath目录来序列化与反序列化
        /// <summary>
        /// 使用PHPRPC的方式来序列化,指定保存目录文件
        /// </summary>
        /// <param name="FullPath">保存目录文件</param>
        /// <param name="SerializeObject">要序列化的对象</param>
        public static void PhpRpcSerializeSave(string FullPath, Object SerializeObject)
        {
            // Create mode replaces an earlier saved value, as the deserializers read only one.
            using (FileStream fs = new System.IO.FileStream(FullPath,
                System.IO.FileMode.Create, System.IO.FileAccess.Write))
            {
                // The serialized object becomes the whole content of the file, which
                // PhpRpcDeserialize and PhpRpcDeserialize<T> read back.
                PHPFormatter serializable = new PHPFormatter();
                serializable.Serialize(fs, SerializeObject);
                fs.Close();                  
            }
        }

        /// <summary>
        /// 反序列部署操作对象(变成对象后,要再使用convert来转型处理)
        /// </summary>
        /// <param name="FullPath">目录文件</param>
        /// <param name="DeserializeObject">对方对象</param>
        /// <returns>反序列化出来的对象</returns>
        public static Object PhpRpcDeserialize(string FullPath, object DeserializeObject)
        {
            // A missing file gives null without opening anything.
            if (!File.Exists(FullPath))
            {
                return null;
            }

            using (System.IO.FileStream fs = new System.IO.FileStream(FullPath,
                System.IO.FileMode.OpenOrCreate))
            {
                PHPFormatter deserializable = new PHPFormatter();

                // DeserializeObject serves only through its runtime type, which sets the
                // conversion target, so it must not be null because GetType would throw. The
                // argument is replaced by the converted result, which is returned.
                DeserializeObject = PHPConvert.ChangeType(
                    deserializable.Deserialize(fs), DeserializeObject.GetType());
                fs.Close();
                return DeserializeObject;
            }
        }
        /// <summary>
        ///  反序列部署操作对象(变成对象后,要再使用convert来转型处理)
        /// </summary>
        /// <typeparam name="T">转为目标类型</typeparam>
        /// <param name="FullPath">目录文件</param>
        /// <returns>反序列化出来的对象</returns>
        public static T PhpRpcDeserialize<T>(string FullPath)
        {
            // A missing file gives default(T), null for reference types, so for a value type T a
            // missing file looks the same as a stored default value.
            if (!File.Exists(FullPath))
            {
                return default(T);
            }

            // Open mode fails with an exception to the caller if the file disappears between the
            // existence check and this line.
            using (System.IO.FileStream fs = new System.IO.FileStream(FullPath,
                System.IO.FileMode.Open))
            {
                PHPFormatter deserializable = new PHPFormatter();          
                // The using block closes the stream also when Deserialize or ChangeType throws.
                T x = (T)PHPConvert.ChangeType(deserializable.Deserialize(fs), typeof(T));                
                fs.Close();
                return x;          
            }
        }
        #endregion
        
    }
}
