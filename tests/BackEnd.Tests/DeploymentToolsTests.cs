/*
 * xUnit tests for DeploymentTools: Reverser and Comparint as comparers for List.Sort and Distinct,
 * and MSGzip round trips over arrays, streams and files, including its null and false results on
 * bad input. They also check PhpSerializerOp's PHP serialize text for objects, arrays and saved
 * files. Item gives the serializer a public field, a read-write property and a read-only property.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DeploymentTools;
using Xunit;

namespace BackEnd.Tests
{
    public class Item
    {
        public string Name;
        public int Size { get; set; }
        /// <summary>
        /// Read-only, so it is absent from the serialized text expected below, which lists two
        /// members; Reverser can still sort by it.
        /// </summary>
        public string Label { get { return Name; } }
    }

    public class DeploymentToolsTests
    {
        private static List<Item> Items(params string[] names)
        {
            // Sizes count down from the number of names, so Items("b", "C", "a") gives sizes 3, 2
            // and 1.
            return names.Select((n, i) => new Item { Name = n, Size = names.Length - i }).ToList();
        }

        private static string Names(IEnumerable<Item> items)
        {
            return string.Join(",", items.Select(i => i.Name));
        }

        [Fact]
        public void ReverserSortsByAPropertyFromATypeAClassNameOrAnInstance()
        {
            List<Item> items = Items("b", "C", "a");
            items.Sort(new Reverser<Item>(typeof(Item), "Label", ReverserInfo.Direction.Ascend));
            Assert.Equal("a,b,C", Names(items));   // strings compare without case
            items.Sort(new Reverser<Item>(typeof(Item).AssemblyQualifiedName, "Label", ReverserInfo.Direction.Descend));
            Assert.Equal("C,b,a", Names(items));
            // The list is C,b,a with sizes 2, 3 and 1, so sorting by Size ascending gives a,C,b.
            items.Sort(new Reverser<Item>(items[0], "Size", ReverserInfo.Direction.Ascend));
            Assert.Equal("a,C,b", Names(items));

            // An unknown class name throws a plain Exception whose message names the class;
            // Assert.Throws needs that exact type, not a subclass.
            Exception e = Assert.Throws<Exception>(() => new Reverser<Item>("No.Such.Class", "Label", ReverserInfo.Direction.Ascend));
            Assert.Contains("No.Such.Class", e.Message);
        }

        [Fact]
        public void ComparintRemovesDuplicatesOnlyWithADelegate()
        {
            string[] words = { "x", "y", "x", "x" };
            Assert.Equal(new[] { "x", "y" }, words.Distinct(new Comparint<string>((a, b) => a == b)));
            // Without a delegate, Distinct keeps all four words, duplicates included.
            Assert.Equal(words, words.Distinct(new Comparint<string>()));
        }

        [Fact]
        public void BinaryRoundTripsAndGivesNullForNothingOrNonGzip()
        {
            byte[] data = Encoding.UTF8.GetBytes(new string('a', 5000) + "end");
            byte[] packed = MSGzip.CompressBinary(data);
            // 5000 repeated bytes compress well, so the packed array must be shorter.
            Assert.True(packed.Length < data.Length);
            Assert.Equal(data, MSGzip.DecompressBinary(packed));

            // Null or empty input gives null rather than throwing, and so does decompressing bytes
            // that are not gzip.
            Assert.Null(MSGzip.CompressBinary(null));
            Assert.Null(MSGzip.CompressBinary(new byte[0]));
            Assert.Null(MSGzip.DecompressBinary(new byte[0]));
            Assert.Null(MSGzip.DecompressBinary(data));
        }

        [Fact]
        public void StreamRoundTrips()
        {
            byte[] data = Encoding.UTF8.GetBytes(new string('b', 3000));
            MemoryStream packed = MSGzip.CompressStream(new MemoryStream(data));
            Assert.Equal(data, MSGzip.DecompressStream(packed).ToArray());
        }

        [Fact]
        public void FileRoundTripsAndFailsOnAMissingSourceOrACorruptArchive()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            string source = Path.Combine(dir, "a.txt"), zip = Path.Combine(dir, "a.gz"), output = Path.Combine(dir, "b.txt");
            File.WriteAllText(source, new string('c', 4000));

            Assert.True(MSGzip.CompressFile(source, zip));
            Assert.True(MSGzip.DecompressFile(zip, output));
            Assert.Equal(File.ReadAllText(source), File.ReadAllText(output));

            // A missing source, or a source that is not gzip, gives false rather than an
            // exception.
            Assert.False(MSGzip.CompressFile(Path.Combine(dir, "missing.txt"), zip));
            Assert.False(MSGzip.DecompressFile(source, output));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void SerializeGivesPhpTextThatDeserializesBack()
        {
            Item item = new Item { Name = "ab", Size = 2 };
            // 18, 4 and 2 are the UTF-8 byte counts of the quoted strings. The read-only Label is
            // absent, so the member count is 2.
            string text = "O:18:\"BackEnd.Tests.Item\":2:{s:4:\"Name\";s:2:\"ab\";s:4:\"Size\";i:2;}";
            Assert.Equal(text, PhpSerializerOp.Serialize(item));
            // Array elements are keyed i:0 and i:1, and the null element is written as N;.
            Assert.Equal("a:2:{i:0;i:3;i:1;N;}", PhpSerializerOp.Serialize(new int?[] { 3, null }));

            Item back = PhpSerializerOp.Deserialize<Item>(text);
            Assert.Equal("ab", back.Name);
            Assert.Equal(2, back.Size);
            Assert.Equal(2, ((Item)PhpSerializerOp.Deserialize(typeof(Item), text)).Size);

            MemoryStream stream = new MemoryStream();
            PhpSerializerOp.PHPFormatterSerialize(stream, item);
            Assert.Equal(text, Encoding.UTF8.GetString(stream.ToArray()));
        }

        [Fact]
        public void SavedFileReadsBackAsTheTypeAskedForAndMissingGivesNothing()
        {
            string path = Path.GetTempFileName();
            // GetTempFileName creates the file, so it is deleted to test the missing-file case.
            File.Delete(path);
            Assert.Null(PhpSerializerOp.PhpRpcDeserialize(path, new Item()));
            Assert.Null(PhpSerializerOp.PhpRpcDeserialize<List<int>>(path));

            PhpSerializerOp.PhpRpcSerializeSave(path, new Item { Name = "z", Size = 7 });
            Item item = (Item)PhpSerializerOp.PhpRpcDeserialize(path, new Item());
            Assert.Equal("z", item.Name);
            Assert.Equal(7, item.Size);
            // Saving again to the same path replaces the first value, so 8 is what reads back.
            PhpSerializerOp.PhpRpcSerializeSave(path, new Item { Name = "y", Size = 8 });
            Assert.Equal(8, PhpSerializerOp.PhpRpcDeserialize<Item>(path).Size);
            File.Delete(path);

            PhpSerializerOp.PhpRpcSerializeSave(path, new List<int> { 4, 5 });
            Assert.Equal(new List<int> { 4, 5 }, PhpSerializerOp.PhpRpcDeserialize<List<int>>(path));
            File.Delete(path);
        }
    }
}
