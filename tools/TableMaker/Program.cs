using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using Assets.Scripts.Game.Template;
using ProtoBuf;

namespace TableMaker
{
    /// <summary>
    /// Turns the readable row files tables/&lt;Name&gt;.json into the protobuf tables the game's
    /// TemplateManager loads (src/Resources/Data/Templates/&lt;Name&gt;.bytes).
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Every table TemplateManager loads: file name and table class.
        /// </summary>
        private static readonly KeyValuePair<string, Type>[] Tables = new KeyValuePair<string, Type>[]
        {
            new KeyValuePair<string, Type>("Wheel", typeof(Wheel)),
            new KeyValuePair<string, Type>("Island", typeof(Island)),
            new KeyValuePair<string, Type>("InitRole", typeof(InitRole)),
            new KeyValuePair<string, Type>("Problem", typeof(Problem)),
            new KeyValuePair<string, Type>("DigMine", typeof(DigMine)),
            new KeyValuePair<string, Type>("Mall", typeof(Mall)),
            new KeyValuePair<string, Type>("MonthCard", typeof(MonthCard)),
            new KeyValuePair<string, Type>("Wanted", typeof(Wanted)),
            new KeyValuePair<string, Type>("Pet", typeof(Pet)),
            new KeyValuePair<string, Type>("InitFriend", typeof(InitFriend)),
            new KeyValuePair<string, Type>("Activity", typeof(Activity)),
            new KeyValuePair<string, Type>("LoginBonus", typeof(LoginBonus)),
            new KeyValuePair<string, Type>("Newbie", typeof(Newbie)),
            new KeyValuePair<string, Type>("Dialogue", typeof(Dialogue)),
            new KeyValuePair<string, Type>("Evaluation", typeof(Evaluation)),
            new KeyValuePair<string, Type>("DailyTask", typeof(DailyTask)),
        };

        /// <summary>
        /// The row files' reader: list properties are get-only, so rows are added to the lists the
        /// table already holds; a misspelt column is an error, not a silent zero.
        /// </summary>
        private static readonly JsonSerializerOptions ReadOptions = new JsonSerializerOptions
        {
            PreferredObjectCreationHandling = JsonObjectCreationHandling.Populate,
            UnmappedMemberHandling = JsonUnmappedMemberHandling.Disallow,
            ReadCommentHandling = JsonCommentHandling.Skip,
            AllowTrailingCommas = true,
        };

        /// <summary>
        /// Writes every table (or only those named in args) and reads each back to check it. The
        /// repository root is found upward from the working folder. Returns 1 on any failure.
        /// </summary>
        public static int Main(string[] args)
        {
            string root = FindRoot(Directory.GetCurrentDirectory());
            if (root == null)
            {
                Console.Error.WriteLine("Run inside the repository: no src/Game/Template found above " + Directory.GetCurrentDirectory());
                return 1;
            }
            string tablesDir = Path.Combine(root, "tools", "TableMaker", "tables");
            string outDir = Path.Combine(root, "src", "Resources");
            var only = new HashSet<string>(args, StringComparer.OrdinalIgnoreCase);

            int failures = 0;
            foreach (KeyValuePair<string, Type> table in Tables)
            {
                if (only.Count > 0 && !only.Contains(table.Key))
                {
                    continue;
                }
                try
                {
                    Make(table.Key, table.Value, tablesDir, outDir);
                }
                catch (Exception e)
                {
                    failures++;
                    Console.Error.WriteLine(table.Key + ": " + e.Message);
                }
            }
            return failures == 0 ? 0 : 1;
        }

        /// <summary>
        /// One table: JSON rows in, protobuf bytes out, then the bytes read back must give the same
        /// rows.
        /// </summary>
        private static void Make(string name, Type type, string tablesDir, string outDir)
        {
            string source = Path.Combine(tablesDir, name + ".json");
            object table = JsonSerializer.Deserialize(File.ReadAllText(source), type, ReadOptions);
            if (table == null)
            {
                throw new InvalidDataException(source + " holds no table");
            }

            // The same path the game asks for: ResourcePath.GetTemplatePath(name).
            string target = Path.Combine(outDir, "Data", "Templates", name + ".bytes");
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            byte[] bytes;
            using (var ms = new MemoryStream())
            {
                Serializer.NonGeneric.Serialize(ms, table);
                bytes = ms.ToArray();
            }
            File.WriteAllBytes(target, bytes);

            object back;
            using (var ms = new MemoryStream(bytes))
            {
                back = Serializer.NonGeneric.Deserialize(type, ms);
            }
            string expected = JsonSerializer.Serialize(table, type);
            string actual = JsonSerializer.Serialize(back, type);
            if (expected != actual)
            {
                throw new InvalidDataException(target + " does not read back as written");
            }
            Console.WriteLine(name + ": " + bytes.Length + " bytes -> " + Path.GetRelativePath(outDir, target));
        }

        private static string FindRoot(string dir)
        {
            while (dir != null)
            {
                if (Directory.Exists(Path.Combine(dir, "src", "Game", "Template")))
                {
                    return dir;
                }
                dir = Path.GetDirectoryName(dir);
            }
            return null;
        }
    }
}
