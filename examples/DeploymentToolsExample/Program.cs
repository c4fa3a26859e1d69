/*
 * Runs the command-line words through the DeploymentTools helpers in turn. A Reverser sorts them
 * by Length, longest first, and a Comparint built from a delegate drops repeats. MSGzip compresses
 * and restores their joined UTF-8 bytes, and PhpSerializerOp writes the sorted list as PHP
 * serialize text and reads it back as a List<string>.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DeploymentTools;

namespace DeploymentToolsExample
{
    /// <summary>
    /// Sorts, de-duplicates, compresses and PHP-serializes the words given on the command line.
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            // With no words the read-back list would be empty and back[0] would throw, so usage is
            // printed and 1 returned instead.
            if (args.Length == 0)
            {
                Console.WriteLine("usage: DeploymentToolsExample.exe WORD...");
                return 1;
            }
            List<string> words = new List<string>(args);
            words.Sort(new Reverser<string>(typeof(string), "Length", ReverserInfo.Direction.Descend));
            Console.WriteLine("longest first: " + string.Join(" ", words));
            Console.WriteLine("distinct:      " + string.Join(" ", words.Distinct(new Comparint<string>((x, y) => x == y))));

            byte[] text = Encoding.UTF8.GetBytes(string.Join(" ", args));
            byte[] packed = MSGzip.CompressBinary(text);
            Console.WriteLine("gzip:          " + text.Length + " bytes -> " + packed.Length + " bytes -> \""
                + Encoding.UTF8.GetString(MSGzip.DecompressBinary(packed)) + "\"");

            string php = PhpSerializerOp.Serialize(words);
            Console.WriteLine("php:           " + php);
            IList back = (IList)PhpSerializerOp.Deserialize(typeof(List<string>), php);
            Console.WriteLine("read back:     " + back.Count + " items, first \"" + back[0] + "\"");
            return 0;
        }
    }
}
