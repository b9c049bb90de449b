/*
 * Checks PublicGlobal's helpers that work without a database: INI files, binary and text files,
 * error logging, string encryption, typed reads from DataTable cells, pinyin and wubi initials,
 * string and list helpers, and code-to-name lookups. Each file test writes into the temp folder
 * under a pes_sysframe_ prefix and deletes the file first, so results do not depend on earlier
 * runs. Every expected value is a fixed worked case of the helper it checks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Xunit;
using static Pes_SysFrame.PublicGlobal;

namespace Pes_SysFrame.Tests
{
    /// <summary>
    /// PublicGlobal's helpers that need no database.
    /// </summary>
    public class HelperTests
    {
        private static string TempFile(string name)
        {
            // File.Delete raises no error when the file is absent, so a first run and a rerun both
            // start without the file.
            string path = Path.Combine(Path.GetTempPath(), "pes_sysframe_" + name);
            File.Delete(path);
            return path;
        }

        [Fact]
        public void IniFilesReadWriteAndDelete()
        {
            string ini = TempFile("test.ini");
            // Section and key names match regardless of case: HIS, his and His all reach one
            // section, so the last write of db2 replaces db1.
            Assert.Equal("none", ReadString(ini, "HIS", "HOST", "none"));
            WriteString(ini, "HIS", "HOST", "db1");
            WriteInt(ini, "his", "PORT", 1521);
            WriteString(ini, "OTHER", "HOST", "x");
            WriteString(ini, "His", "host", "db2");
            Assert.Equal("db2", ReadString(ini, "his", "Host", "none"));
            Assert.Equal(1521, ReadInt(ini, "HIS", "port", 0));
            Assert.Equal(7, ReadInt(ini, "HIS", "missing", 7));

            // Deleting a key leaves the rest of its section in place, so PORT survives. Deleting
            // the section removes PORT too but leaves OTHER.
            DelKey(ini, "HIS", "HOST");
            Assert.Equal("none", ReadString(ini, "HIS", "HOST", "none"));
            Assert.Equal(1521, ReadInt(ini, "HIS", "PORT", 0));
            DelSection(ini, "HIS");
            Assert.Equal(0, ReadInt(ini, "HIS", "PORT", 0));
            Assert.Equal("x", ReadString(ini, "OTHER", "HOST", ""));
        }

        [Fact]
        public void BinaryFilesWriteAndReadBack()
        {
            string file = TempFile("test.bin");
            byte[] data = { 0, 1, 128, 255 };
            // WriteFile reports 成功 or 失败 as text rather than throwing. A path below an existing
            // file cannot be created, so it gives 失败.
            Assert.Equal("成功", WriteFile(file, data));
            Assert.Equal(data, ReadFile("", file));
            Assert.Equal("失败", WriteFile(Path.Combine(file, "no_such_folder", "x.bin"), data));
        }

        [Fact]
        public void ErrorsAreRecordedInErrorTextAndTheLog()
        {
            // Constructing an ExceptionError records it: the message goes into ErrorText and into
            // PES_ErrorLog.txt, followed by CRLF and the inner exception's message. The Guid makes
            // the message unique, so an older log line cannot satisfy the check.
            var err = new ExceptionError("测试错误" + Guid.NewGuid(), new InvalidOperationException("内部原因"));
            Assert.Equal(err.Message, ErrorText);
            string log = File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + @"\PES_ErrorLog.txt");
            Assert.Contains(err.Message + "\r\n内部原因", log);

            string text = TempFile("test.txt");
            // SaveText appends, so two calls leave both lines with the first one ahead of the
            // second.
            SaveText(text, "第一行");
            SaveText(text, "第二行");
            string saved = File.ReadAllText(text);
            Assert.StartsWith("第一行", saved);
            Assert.True(saved.IndexOf("第二行") > saved.IndexOf("第一行"));
        }

        [Fact]
        public void EncryptStringDecryptsBack()
        {
            string cipher = EncryptString("his密码");
            Assert.NotEqual("his密码", cipher);
            Assert.Equal("his密码", DecryptString(cipher));
            // Encrypting the same text twice gives different cipher text, so two cipher strings
            // cannot be compared to tell whether their plain texts are equal.
            Assert.NotEqual(cipher, EncryptString("his密码"));
        }

        [Fact]
        public void GetCellDataFallsBackToTheDefault()
        {
            var t = new DataTable();
            t.Columns.Add("S");
            t.Columns.Add("N");
            t.Columns.Add("D");
            t.Rows.Add("a", "12.5", "2026-01-02");

            // The type of the default picks the result type: string, double, decimal or nullable
            // DateTime. A row past the end, a missing column, or text that does not parse as the
            // wanted type (S as a double or as a date) gives the default back.
            Assert.Equal("a", GetCellData(t, 0, "S", "def"));
            Assert.Equal("def", GetCellData(t, 1, "S", "def"));
            Assert.Equal(12.5, GetCellData(t, 0, "N", 0.0));
            Assert.Equal(-1.0, GetCellData(t, 0, "S", -1.0));
            Assert.Equal(12.5m, GetCellData(t, 0, "N", 0m));
            Assert.Equal(-1m, GetCellData(t, 0, "missing", -1m));
            Assert.Equal(new DateTime(2026, 1, 2), GetCellData(t, 0, "D", (DateTime?)null));
            Assert.Null(GetCellData(t, 0, "S", (DateTime?)null));
        }

        [Fact]
        public void GetChineseSpellGivesPinyinInitials()
        {
            // Only Latin letters and Chinese characters give initials, all upper-cased, and the
            // hyphen is dropped, so aB体-检 gives ABTJ.
            Assert.Equal("TJZX", GetChineseSpell("体检中心"));
            Assert.Equal("ABTJ", GetChineseSpell("aB体-检"));
            Assert.Equal("ZHRMGH", GetChineseSpell("中华人民共和国"));
        }

        [Fact]
        public void GetWBCodeGivesWubiInitials()
        {
            // The same rule with wubi codes: Latin letters are kept upper-cased and the hyphen is
            // dropped.
            Assert.Equal("WSKN", GetWBCode("体检中心"));
            Assert.Equal("ABWS", GetWBCode("aB体-检"));
            Assert.Equal("KWWNAT", GetWBCode("中华人民共和国"));
        }

        [Fact]
        public void StringHelpers()
        {
            Assert.Equal(3, GetStringByte("abc"));
            // Start and length count bytes, with two bytes for each Chinese character. From byte
            // 2, five bytes cover 体 and 检 (four bytes), and 中 is left out because only half of it
            // would fit. From byte 1, three bytes give b and 体.
            Assert.Equal("体检", GetFixLengthString("ab体检中心", 2, 5));
            Assert.Equal("b体", GetFixLengthString("ab体检", 1, 3));
            // With two arguments, empty text is replaced by the second. With three, a value equal
            // to the second is replaced by the third.
            Assert.Equal("x", NVL("", "x"));
            Assert.Equal("a", NVL("a", "x"));
            Assert.Equal("r", NVL("e", "e", "r"));
            Assert.Equal("a", NVL("a", "e", "r"));
            // The second date is subtracted from the first: 4 January minus 1 January gives 3.
            Assert.Equal(3, GetSpanDays(new DateTime(2026, 1, 4), new DateTime(2026, 1, 1)));
            // getSplit drops empty pieces. getListstr quotes each item and joins them, and an
            // empty list gives empty text.
            Assert.Equal(new List<string> { "a", "b" }, getSplit("a,,b,", ","));
            Assert.Equal("'a','b'", getListstr(new List<string> { "a", "b" }, ","));
            Assert.Equal("", getListstr(new List<string>(), ","));
            Assert.Equal("", ShowStr(null));
            Assert.Equal("5", ShowStr(5));
        }

        [Fact]
        public void CodesTurnToNamesAndBack()
        {
            // The second argument picks the direction: 1 turns a code into a name, 0 a name into a
            // code. Unknown inputs give 不限, 4, -请选择- or empty text, depending on the helper.
            Assert.Equal("男", getSex("1", "1"));
            Assert.Equal("女", getSex("2", "1"));
            Assert.Equal("不限", getSex("9", "1"));
            Assert.Equal("2", getSex("女", "0"));
            Assert.Equal("4", getSex("?", "0"));
            Assert.Equal("数值类型", getResuType("1", "1"));
            Assert.Equal("-请选择-", getResuType("9", "1"));
            Assert.Equal("2", getResuType("文字类型", "0"));
            Assert.Equal("", getResuType("?", "0"));
            Assert.Equal("男", getSexNm("1"));
            Assert.Equal("未知", getSexNm("3"));
        }
    }
}
