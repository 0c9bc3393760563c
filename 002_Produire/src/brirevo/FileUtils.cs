/*
 * Helpers for splitting path strings, reading and writing text files, guessing a byte array's text
 * encoding, building relative paths, listing files and folders, and classifying a path as a system
 * location. Reading loads a whole file into one buffer, lets DetectEncoding choose an encoding
 * when none is given, and decodes through GetEncodingString, which drops a UTF-8 BOM. Each public
 * listing method splits its argument into a folder and wildcard patterns, then fills one list
 * through private recursive overloads that swallow exceptions, so failures show up only as missing
 * entries. GetSpecialPath caches folder lookups that IsSystemPath turns into its lazily built path
 * tables.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace brirevo
{
    /// <summary>
    /// ファイルに関する操作のある静的クラス
    /// </summary>
    public  class FileUtils
    {
        /// <summary>
        /// pathの末尾に'/','\'がない場合に、'\'を付加した文字列を返します。
        /// </summary>
        /// <param name="path">末尾に'\'がついているかチェック</param>
        /// <returns>末尾に'\'が付加された文字列</returns>
        public static string YenSuffix(String path) {
            // Either separator counts as already present and only the primary one is appended, so
            // "C:\a" becomes "C:\a\" while "C:/a/" is returned unchanged.
            if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()) &&
                !path.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
                path += Path.DirectorySeparatorChar;
            return path;
        }

        /// <summary>
        /// パスからディレクトリ名部分を返します。
        /// </summary>
        public static String OnlyDirectory(string path) {
            // The result keeps its trailing separator, so "C:\a\b.txt" gives "C:\a\"; a path with
            // no separator gives an empty string.
            int vp = LastSeparatorPosition(path);
            if (vp == -1) {
                return "";
            } else {
                return path.Substring(0,vp+1);
            }
        }

        /// <summary>
        /// フォルダー名及び拡張子を除いたファイル名のみをを取り出します。
        /// </summary>
        /// <param name="path">パス</param>
        /// <returns>ファイル名</returns>
        public static string OnlyLabel(string path) {
            int sepC = LastSeparatorPosition(path);
            // separate is the index where the file name starts, or -1 when the path has no
            // separator.
            int separate = (sepC == -1) ? -1 : sepC + 1;
            int extp = path.LastIndexOf(".");
            // A dot before the file name belongs to a folder, so "C:\a.b\c" yields "c" instead of
            // being cut at that dot; only the last dot counts, so "x\f.tar.gz" yields "f.tar".
            if (extp < separate)
                extp = -1;

            if (separate != -1 && extp != -1) {
                return path.Substring(separate, extp - separate);
            } else if (separate != -1) {
                return path.Substring(separate);
            } else if (extp != -1) {
                return path.Substring(0,extp);
            }
            return path;
        }
        private static int LastSeparatorPosition(string path) {
            // Returns the later of the two separators' last positions, or -1 when the path holds
            // neither.
            int sepP = path.LastIndexOf(Path.DirectorySeparatorChar);
            int sepA = path.LastIndexOf(Path.AltDirectorySeparatorChar);
            if (sepP < sepA)
                sepP = sepA;
            return sepP;
        }

        /// <summary>
        /// 拡張子のみを取り出します。
        /// </summary>
        /// <example>
        /// "シナリオ.TXT"→"TXT"
        /// </example>
        /// <param name="path">パス名含むファイル名</param>
        /// <returns>拡張子</returns>
        public static string OnlyExtension(string path) {
            // Takes everything after the last dot of the whole string, without the dot, so
            // "a.tar.gz" gives "gz"; with no dot the result is empty.
            int extp = path.LastIndexOf(".");
            if (extp != -1) {
                return path.Substring(extp + 1);
            }
            return "";
        }
        public static string OnlyFileName(string path) {
            // Everything after the last separator of either kind, or the whole path when there is
            // none.
            int extp = LastSeparatorPosition(path);
            if (extp == -1)
                return path;
            else
                return path.Substring(extp + 1);
        }
          public static String OpenText(String fullPath) {
            // A null encoding routes to the detecting overload.
            return OpenText(fullPath, null);
        }

        /// <devdocs>
        /// ファイルが見つからなくても例外を吐いたりしない！
        /// 今のところこの挙動が制作者的フレンドリーなので。
        /// </devdocs>
          public static String OpenText(String fullPath, System.Text.Encoding textEncoding) {
              // The detected encoding is stored only in this method's own parameter, so callers of
              // this overload never see it.
              if (textEncoding == null)
                  return OpenText(fullPath, out textEncoding);
            // The whole file is read into one array sized to its length before decoding.
            FileStream fin = new FileStream(fullPath, FileMode.Open, FileAccess.Read);
            byte[] datas = new byte[fin.Length];
            fin.Read(datas, 0, datas.Length);
            fin.Close();
              return GetEncodingString(textEncoding, datas);
        }

          public static String OpenText(String fullPath, out System.Text.Encoding textEncoding) {
            FileStream fin = new FileStream(fullPath, FileMode.Open, FileAccess.Read);
            byte[] datas = new byte[fin.Length];
            fin.Read(datas, 0, datas.Length);
            fin.Close();

            // Outside the BOM cases DetectEncoding returns null for data holding 0x7F or 0xFF
            // bytes, and then both the text and the out encoding are null.
            textEncoding = DetectEncoding(datas);
            if (textEncoding == null)
                return null;
              return GetEncodingString(textEncoding, datas);
        }

          public static string GetEncodingString(System.Text.Encoding textEncoding, byte[] data) {
              String textValue;

              // Code page 65001 is UTF-8; its three-byte BOM is skipped so the text does not begin
              // with a U+FEFF character, and the data.Length > 2 test lets a BOM-only file decode
              // to an empty string.
              if (textEncoding.CodePage == 65001 && data.Length > 2 && data[0] == 0xef && data[1] == 0xbb && data[2] == 0xbf) {
                  textValue = textEncoding.GetString(data, 3, data.Length - 3);
              } else {
                  textValue = textEncoding.GetString(data);
              }
              return textValue;
          }
          public static void SaveText(String text, String fullPath) {
              // Overwrites the file using Encoding.Default.
              SaveText(text, fullPath, Encoding.Default, false);
          }

          public static void SaveText(String text, String fullPath, String textEncodeName, bool isAppend) {
              Encoding textEncoding = null;
              // A null name keeps Encoding.Default, while an unknown name makes GetEncoding throw
              // an ApplicationException here, outside the try of the overload below, so that
              // failure reaches the caller instead of a message box.
              if (textEncodeName != null) {
                  textEncoding = FileUtils.GetEncoding(textEncodeName);
              }
              if (textEncoding == null) textEncoding = Encoding.Default;

              SaveText(text, fullPath, textEncoding, isAppend);
          }

          public static void SaveText(String text, String fullPath, Encoding textEncoding, bool isAppend) {
              // Every failure, from opening to writing, is caught and reported in an error message
              // box naming only the file; callers get no exception and no result telling them the
              // save failed.
              try {
                  if (textEncoding == null)
                      textEncoding = Encoding.Default;
                  FileStream stream;
                  // Create truncates an existing file; Append opens or creates the file and writes
                  // at its end.
                  if (!isAppend)
                      stream = File.Open(fullPath, FileMode.Create, FileAccess.Write);
                  else
                      stream = File.Open(fullPath, FileMode.Append, FileAccess.Write);

                  // Closing the writer flushes it and closes the stream as well, also when the write
                  // fails. The later stream.Close is then a harmless repeat.
                  StreamWriter writer = new StreamWriter(stream, textEncoding);
                  try {
                      writer.Write(text);
                  } finally {
                      writer.Close();
                  }
                  stream.Close();
              } catch (Exception e) {
                  MessageBox.Show("「" + FileUtils.OnlyFileName(fullPath) + "」を保存することができません。\n"
                      + e.Message, "保存",
                      MessageBoxButtons.OK, MessageBoxIcon.Error);
              }
          }

        public static Int64 Size(string filename) {
            // Opens the file only to read its length, so a missing file throws instead of giving
            // 0.
            FileStream fst = new FileStream(filename, FileMode.Open, FileAccess.Read);
            Int64 result = fst.Length;
            fst.Close();
            return result;
        }

        /// <summary>
        /// streamの総てのデータをbyte列に変換します。
        /// </summary>
        public static Byte[] ToBytes(System.IO.Stream stream) {
            // Reads from the stream's current position in 1 KB chunks until Read returns 0; the
            // stream is neither rewound nor closed.
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            byte[] buffer = new Byte[1024];
            int readLength;
            while ((readLength = stream.Read(buffer, 0, buffer.Length)) > 0) {
                ms.Write(buffer, 0, readLength);
            }
            return ms.ToArray();
        }

        /// <summary>
        /// 与えられたbyte列のエンコードを判定し、Encodingを返します。
        /// </summary>
        public static Encoding DetectEncoding(Byte[] bytes) {
            // Checks run in a fixed order: BOMs, rejection of 0x7F and 0xFF, ISO-2022-JP escape
            // sequences, then three independent scoring passes for Shift_JIS, EUC-JP and UTF-8
            // whose byte counts are compared. For "あ" as UTF-8 (E3 81 82) the Shift_JIS pass
            // counts the pair E3 81 for 2, the EUC pass finds nothing and the UTF-8 pass counts 3,
            // so UTF-8 wins.
            int len = bytes.Length;
            int errorFlag = 0;
            int errorFlag_Unicode = 0;

            int byteSJIS = 0;
            int byteJIS = 0;
            int byteEUC = 0;
            int byteUTF8 = 0;

            // オリジナリティのかけらも無いけど、基本的な手順で判定しているつもり。

            if (bytes.Length > 2 && bytes[0] == 0xef && bytes[1] == 0xbb && bytes[2] == 0xbf)
                return new UTF8Encoding(true);

            // The UTF-16 BOMs (FF FE, FE FF) are checked before the 0xFF scan, because that scan
            // would reject such a file.
            if (bytes.Length > 1 && bytes[0] == 0xff && bytes[1] == 0xfe)
                return System.Text.Encoding.Unicode;
            if (bytes.Length > 1 && bytes[0] == 0xfe && bytes[1] == 0xff)
                return System.Text.Encoding.BigEndianUnicode;

            // Any 0x7F or 0xFF byte anywhere ends detection with null; this is reached only after
            // the BOM checks above.
            for (int i = 0; i < len; i++) if (bytes[i] == 0x7f || bytes[i] == 0xff) errorFlag++;
            
            if (errorFlag > 0) {
                if (errorFlag_Unicode > 0)
                    return System.Text.Encoding.Unicode;
                else
                    return null;
            }

            // An ESC byte starts an ISO-2022-JP escape sequence, and each known sequence returns
            // code page 50220 (ISO-2022-JP); the len - N > i guards keep the look-ahead bytes i+1
            // to i+N inside the array.
            for (int i = 0; i < len - 1; i++) {
                byte b1 = bytes[i];
                byte b2 = bytes[i + 1];

                if (b1 == 0x1b) {
                    // An ESC followed by a byte of 0x80 or more returns ASCII at once.
                    if (b2 >= 0x80) {
                        return Encoding.ASCII;
                    }

                    if (len - 2 > i && b2 == 0x24 && bytes[i + 2] == 0x40)
                        return Encoding.GetEncoding(50220);
                    if (len - 2 > i && b2 == 0x24 && bytes[i + 2] == 0x42)
                        return Encoding.GetEncoding(50220);
                    if (len - 5 > i && b2 == 0x26 && bytes[i + 2] == 0x40 && bytes[i + 3] == 0x1b && bytes[i + 4] == 0x24 && bytes[i + 5] == 0x42)
                        return Encoding.GetEncoding(50220);
                    if (len - 3 > i && b2 == 0x24 && bytes[i + 2] == 0x28 && bytes[i + 3] == 0x44)
                        return Encoding.GetEncoding(50220);
                    if (len - 2 > i && b2 == 0x28 && (bytes[i + 2] == 0x42 || bytes[i + 2] == 0x4a))
                        return Encoding.GetEncoding(50220);
                    if (len - 2 > i && b2 == 0x28 && bytes[i + 2] == 0x49)
                        return Encoding.GetEncoding(50220);
                }
            }

            for (int i = 0; i < len - 1; i++) {
                byte b1 = bytes[i];
                byte b2 = bytes[i + 1];
                // A Shift_JIS lead byte followed by a valid trail byte scores 2, and i++ skips the
                // trail byte so it is not read again as a lead byte.
                if (((b1 >= 0x81 && b1 <= 0x9f) || (b1 >= 0xe0 && b1 <= 0xfc)) &&
                        ((b2 >= 0x40 && b2 <= 0x7e) || (b2 >= 0x80 && b2 <= 0xfc))) {
                    // SJIS_C
                    byteSJIS += 2;
                    i++;
                }
            }

            // Two-byte EUC pairs score 2 and three-byte sequences score 3, skipping the consumed
            // bytes as the Shift_JIS pass does.
            for (int i = 0; i < len - 1; i++) {
                byte b1 = bytes[i];
                byte b2 = bytes[i + 1];
                if (((b1 >= 0xa1 && b1 <= 0xfe) && (b2 >= 0xa1 && b2 <= 0xfe)) ||
                    (b1 == 0x8e && (b2 >= 0xa1 && b2 <= 0xdf))) {
                    // EUC　
                    // (0xA1 - 0xFE で２バイト both
                    //  0x8E 0xA1 - 0xDF で２バイトセット）
                    byteEUC += 2;
                    i++;
                }
                else if (len - 2 > i &&
                    b1 == 0x8F && (b2 >= 0xa1 && b2 <= 0xfe) && 
                    (bytes[i + 2] >= 0xa1 && bytes[i + 2] <= 0xfe)) {
                    // EUC ３バイト
                    // 0x8F 0xA1 - 0xFE 0xA1 - 0xFE
                    byteEUC += 3;
                    i += 2;
                }
            }
            // Only two- and three-byte UTF-8 sequences score; four-byte sequences and single bytes
            // add nothing.
            for (int i = 0; i < len - 1; i++) {
                byte b1 = bytes[i];
                byte b2 = bytes[i + 1];
                if ((b1 >= 0xc0 && b1 <= 0xdf) && (b2 >= 0x80 && b2 <= 0xbf)) {
                    // utf8
                    byteUTF8 += 2;
                    i++;
                } else if (len - 2 > i &&
                (b1 >= 0xe0 && b1 <= 0xef) && (b2 >= 0x80 && b2 <= 0xbf) && (bytes[i + 2] >= 0x80 && bytes[i + 2] <= 0xbf)) {
                    byteUTF8 += 3;
                    i += 2;
                }
                
            }

            // The winner must be strictly greater than both other scores; a tie, or data with no
            // multibyte evidence such as plain ASCII, falls through to Encoding.Default. 51932 is
            // EUC-JP and 932 is Shift_JIS.
            if(byteEUC > byteSJIS && byteEUC > byteUTF8) {
                return Encoding.GetEncoding(51932);
            } else if(byteSJIS > byteEUC && byteSJIS > byteUTF8) {
                return Encoding.GetEncoding(932);
            } else if(byteUTF8 > byteEUC && byteUTF8 > byteSJIS) {
                return Encoding.UTF8;
            }

            return Encoding.Default;
        }

        public static Encoding GetEncoding(string encodeName) {
            if (encodeName == null)
                return Encoding.GetEncoding("shift_jis");

            // Names are lowercased before matching the aliases, so "UTF-8" and "utf-8" agree;
            // "utf8n" gives UTF-8 without a BOM, while Encoding.UTF8 writes one.
            switch (encodeName.ToLower()) {
                case "utf8": case "utf-8":
                    return Encoding.UTF8;
                case "utf8n": case "utf-8n":
                    return new UTF8Encoding(false);
                case "utf7": case "utf-7":
                    return Encoding.UTF7;
                case "unicode":
                    return Encoding.Unicode;
                case "shift_jis": case "shiftjis": case "シフトjis":
                    return Encoding.GetEncoding("shift_jis");
                case "euc": case "eucjp": case "euc-jp":
                    return Encoding.GetEncoding("EUC-JP");
                case "jis":
                    return Encoding.GetEncoding("iso-2022-jp");
                default:
                    // Any other name goes to Encoding.GetEncoding, and any failure there is
                    // rethrown as an ApplicationException carrying the name.
                    try {
                        return Encoding.GetEncoding(encodeName);
                    } catch {
                        throw new ApplicationException("対応していないエンコードです。\n" + encodeName);
                    }
            }
        }

        /// <summary>
        /// pathに対するfileNameの相対パスを返します。
        /// </summary>
        /// <param name="path">基準となるパス</param>
        public static string FindSame(string path, string fileName) {
            if (fileName.Length == 0)
                return fileName;

            // Both paths are compared lowercased with '/' turned into '\', but the returned tail
            // is cut from the original fileName, keeping its case and slashes.
            string cpath = FileUtils.YenSuffix(path).Replace('/', '\\').ToLower();
            string exFileName = fileName.Replace('/', '\\').ToLower();
            string newFileName = "";
            //先にcpathとexFileNameの共通部分を探す
            int po = exFileName.Length < cpath.Length ? exFileName.Length : cpath.Length;
            // Finds the longest common prefix that ends at a '\', so that it never ends in the
            // middle of a folder or file name.
            for (; po > 0; po--) {
                // For path "C:\a\b" and fileName "C:\a\c\d.txt", cpath is "c:\a\b\", and po walks
                // down to 5, where "c:\a\" is shared and ends in '\', leaving "c\d.txt".
                if (cpath.Substring(0, po) == exFileName.Substring(0, po) && cpath[po - 1] == '\\') {
                    newFileName = fileName.Substring(po);
                    break;
                }
            }
            // po is 0 only when no shared prefix ending in '\' exists, as with paths on different
            // drives; fileName is then returned unchanged.
            if (po > 0) {
                //共通部分以降に残る'\\'の数を数える
                int pathSeparators = 0;
                int fileSeparators = 0;
                for (int i = 0; i < cpath.Length; i++)
                    if ("\\".IndexOf(cpath[i]) != -1)
                        pathSeparators++;

                for (int i = 0; i < po; i++)
                    if ("\\".IndexOf(exFileName[i]) != -1)
                        fileSeparators++;

                // Each separator of cpath beyond the shared prefix is a folder level to climb: in
                // the example cpath holds 3 separators and the prefix 2, giving "..\c\d.txt",
                // while a fileName inside path gets no "..\".
                if (pathSeparators > fileSeparators) {
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < (pathSeparators - fileSeparators); i++) {
                        sb.Append(@"..\");
                    }
                    newFileName = sb.Append(newFileName).ToString();
                }
            } else {
                newFileName = fileName;
            }
            if (newFileName.StartsWith("\\")) {
                newFileName = newFileName.Substring(1);
            }
            return newFileName;
        }

        /// <summary>
        /// An argument whose last segment holds '*' or '?' is split into a folder and ';'-separated
        /// patterns, so "C:\d\*.txt;*.csv" gives folder "C:\d\" and patterns "*.txt" and "*.csv";
        /// any other argument is taken as a folder listed with "*.*", and an empty path returns an
        /// empty array.
        /// </summary>
        public static string[] GetFileList(string path, FileFolderListResult style) {
            if (path.Length == 0)
                return new string[0];

            string yenSuffixedPath;
            string[] pattens;

            //ワイルドカードを含んでいるかのチェック
            if (IsPatten(Path.GetFileName(path))) {
                yenSuffixedPath = OnlyDirectory(path);
                string patternText = Path.GetFileName(path);
                if (patternText.Length == 0) {
                    pattens = new String[] { "*.*" };
                } else {
                    pattens = patternText.Split(';');
                }
            } else {
                // Only the primary separator is tested here, so a path ending in '/' still gets a
                // '\' appended.
                yenSuffixedPath = path.EndsWith(Path.DirectorySeparatorChar.ToString())
                    ? path : path + Path.DirectorySeparatorChar;
                pattens = new String[] { "*.*" };
            }

            List<string> result = new List<string>();
            GetFileList(result, yenSuffixedPath, pattens, style, null);
            return result.ToArray();
        }

        /// <summary>
        /// True when the text holds '*' or '?'; an empty string is never a pattern.
        /// </summary>
        private static bool IsPatten(string t) {
            for (int i = 0; i < t.Length; i++) {
                if ("*?".IndexOf(t[i]) != -1)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Appends matches to the caller's list, each preceded by prefix, which the recursive
        /// callers use to build names relative to the starting folder; an empty folder means the
        /// current directory.
        /// </summary>
        private static void GetFileList(List<string> list, string folder, string[] pattens
                , FileFolderListResult style, string prefix) {
            if (prefix == null) prefix = string.Empty;
            if (folder.Length == 0)
                folder = YenSuffix(Directory.GetCurrentDirectory());

            // Any exception, such as a missing folder or denied access, is swallowed, and entries
            // already added stay in the list.
            try {
                DirectoryInfo di = new DirectoryInfo(folder);
                Boolean nameOnly = style == FileFolderListResult.NameOnly;

                // Patterns are applied one after another, so a file matching two of them is listed
                // twice.
                for (int i = 0; i < pattens.Length; i++) {
                    string ext = OnlyExtension(pattens[i]);
                    int flt;
                    // When a pattern's extension is literal, such as "*.htm", only files whose
                    // extension has that same length are kept: GetFiles also matches a
                    // three-letter extension pattern against longer extensions, so "a.html" would
                    // otherwise be listed. Extension includes the dot, hence the - 1.
                    if (ext.Length > 0 && ext.IndexOfAny(new Char[] { '*', '?' }) == -1)
                        flt = ext.Length;
                    else
                        flt = -1;


                    FileInfo[] fileList = di.GetFiles(pattens[i]);
                    list.Capacity += fileList.Length;
                    for (int j = 0; j < fileList.Length; j++) {
                        FileInfo fi = fileList[j];
                        if (flt == -1 || fi.Extension.Length - 1 == flt) {
                            if (nameOnly) {
                                list.Add(prefix + fi.Name);
                            } else {
                                list.Add(prefix + fi.FullName);
                            }
                        }
                    }
                }
            } catch {
            }
        }

        /// <summary>
        /// Splits its argument as GetFileList does, but takes the pattern text through
        /// OnlyFileName, and then also searches every subfolder.
        /// </summary>
        public static string[] GetFileListAll(string path, FileFolderListResult style) {
            if (path.Length == 0)
                return new string[0];

            string yenSuffixedPath;
            string[] pattens;

            if (IsPatten(Path.GetFileName(path))) {
                yenSuffixedPath = OnlyDirectory(path);
                string patternText = OnlyFileName(path);
                if (patternText.Length == 0) {
                    pattens = new String[] { "*.*" };
                } else {
                    pattens = patternText.Split(';');
                }
            } else {
                yenSuffixedPath = path.EndsWith(Path.DirectorySeparatorChar.ToString())
                    ? path : path + Path.DirectorySeparatorChar;
                pattens = new String[] { "*.*" };
            }

            List<string> result = new List<string>();
            GetFileListAll(result, yenSuffixedPath, pattens, style, null);
            return result.ToArray();
        }
        /// <summary>
        /// Lists this folder's files first, then recurses depth-first into its subfolders. When the
        /// argument has no folder part, such as "*.txt", the current directory's files are listed
        /// but GetDirectoryList returns nothing for the empty folder, so no subfolders are
        /// searched.
        /// </summary>
        private static void GetFileListAll(List<string> list, string folder, string[] pattens
            , FileFolderListResult style, string prefix) {
            GetFileList(list, folder, pattens, style, prefix);

            try {
                string[] directoryList = GetDirectoryList(folder, style);

                // With NameOnly, subfolder names come back bare, so the child path is rebuilt as
                // folder + name + "\" and the prefix grows, giving entries like "sub\file.txt";
                // otherwise GetDirectoryList returns full paths ending in '\' that are passed on
                // directly.
                if (style == FileFolderListResult.NameOnly) {
                    foreach (string fi in directoryList) {
                        GetFileListAll(list, folder + fi + @"\", pattens, style, prefix + fi + @"\");
                    }
                } else {
                    foreach (string fi in directoryList) {
                        GetFileListAll(list, fi, pattens, style, prefix);
                    }
                }
            } catch {
            }
        }

        /// <summary>
        /// When path is not an existing folder its last segment is taken as the pattern, so
        /// "C:\d\a*" lists folders of "C:\d\" whose names match "a*"; an existing folder is listed
        /// with "*.*" and used without a separator appended.
        /// </summary>
        public static string[] GetDirectoryList(string path, FileFolderListResult style) {
            if (path.Length == 0)
                return new string[0];

            string yenSuffixedPath;
            string patten;
            if (!Directory.Exists(path)) {
                yenSuffixedPath = OnlyDirectory(path);
                patten = Path.GetFileName(path);
                if (patten.Length == 0)
                    patten = "*.*";
            } else {
                yenSuffixedPath = path;
                patten = "*.*";
            }
            List<string> result = new List<string>();
            GetDirectoryList(result, yenSuffixedPath, patten, style, null);
            return result.ToArray();
        }
        /// <summary>
        /// NameOnly entries are prefix plus the bare folder name; otherwise the full path with '\'
        /// appended, which lets callers append names directly. Exceptions are swallowed, leaving
        /// the list as it was.
        /// </summary>
        private static void GetDirectoryList(List<string> list, string folder, string patten
            , FileFolderListResult style, string prefix) {
            if (prefix == null) prefix = string.Empty;

            try {

                DirectoryInfo di = new DirectoryInfo(folder);

                if (style == FileFolderListResult.NameOnly)
                    foreach (DirectoryInfo fi in di.GetDirectories(patten)) {
                        list.Add(prefix + fi.Name);
                    }
                else
                    foreach (DirectoryInfo fi in di.GetDirectories(patten)) {
                        //リストに追加
                        list.Add(fi.FullName + '\\');//注意。\を足す
                    }
            } catch {
            }
        }

        public static string[] GetDirectoryListAll(string path, FileFolderListResult style) {
            if (path.Length == 0)
                return new string[0];


            string yenSuffixedPath;
            string patten;
            if (!Directory.Exists(path)) {
                yenSuffixedPath = OnlyDirectory(path);
                patten = Path.GetFileName(path);
                if (patten.Length == 0)
                    patten = "*.*";
            } else {
                // An existing folder gets a trailing separator here because the NameOnly recursion
                // builds child paths by appending names to folder.
                yenSuffixedPath = YenSuffix(path);
                patten = "*.*";
            }
            List<string> result = new List<string>();
            GetDirectoryListAll(result, yenSuffixedPath, patten, style, null);
            return result.ToArray();
        }
        /// <summary>
        /// Each level's matches are collected into found without a prefix, added to list with the
        /// current prefix, and only then recursed into, so a folder's direct subfolders appear
        /// together before any of their descendants.
        /// </summary>
        private static void GetDirectoryListAll(List<string> list, string folder, string patten
            , FileFolderListResult style, string prefix) {
            if (prefix == null) prefix = string.Empty;


            try {
                List<string> found = new List<string>();
                GetDirectoryList(found, folder, patten, style, null);

                list.Capacity += found.Count;

                foreach (string s in found) {
                    list.Add(prefix+s);
                }

                if (style == FileFolderListResult.NameOnly) {

                    foreach (string s in found) {
                        // The same pattern applies at every depth, so a subfolder whose name does
                        // not match is neither listed nor searched.
                        GetDirectoryListAll(list, folder + s + @"\", patten, style, prefix + s + @"\");
                    }

                } else {
                    foreach (string s in found) {
                        GetDirectoryListAll(list, s, patten, style, prefix);
                    }
                }
            } catch {
            }
        }
        /// <summary>
        /// 空白文字がpathに存在するか、現れる位置を返します。
        /// </summary>
        /// <returns>見つからなかったら-1を返す</returns>
        public static int IndexOfSpace(String path) {
            // A double quote toggles quoting and the loop stops at the first unquoted space; for
            // the text "C:\My Dir\a.exe" -x, quotes included, the space inside the quotes is
            // skipped and 17 is returned.
            bool quoted = false;
            int index = -1;
            for (int i = 0; i < path.Length && index == -1; i++) {
                switch (path[i]) {
                    case '"':
                        quoted = !quoted;
                        break;
                    case ' ':
                        if (!quoted) {
                            index = i;
                        }
                        break;
                }
            }
            return index;
        }
        public enum SpecialPaths {
            Windows,
            WindowsSystem,

            Desktop,
            Documents,
            Pictures,
            Musics,
            Temp,
            UserStartup,
            StartMenu,
            UserProgramsMenu,
            ProgramFiles,
            ApplicationData,
            CommonApplicationData,
        }
        /// <summary>
        /// Cache filled on the first request for each value and never refreshed.
        /// </summary>
        private static Dictionary<SpecialPaths, String> specialPaths = new Dictionary<SpecialPaths,string>();
        /// <summary>
        /// Values outside the enum return null and are not cached; every other value is computed
        /// once.
        /// </summary>
        public static String GetSpecialPath(SpecialPaths type) {
            String result;
            if(!specialPaths.TryGetValue(type,out result)) {
                switch(type) {
                    case SpecialPaths.Windows:
                        result = System.Environment.ExpandEnvironmentVariables("%windir%");
                        break;
                    case SpecialPaths.WindowsSystem:
                        result = System.Environment.SystemDirectory;
                        break;
                    case SpecialPaths.ProgramFiles:
                        result = System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                        break;
                    case SpecialPaths.StartMenu:
                        result = System.Environment.GetFolderPath(Environment.SpecialFolder.StartMenu);
                        break;
                    case SpecialPaths.UserStartup:
                        result = System.Environment.GetFolderPath(Environment.SpecialFolder.Startup);
                        break;
                    case SpecialPaths.UserProgramsMenu:
                        result = System.Environment.GetFolderPath(Environment.SpecialFolder.Programs);
                        break;
                    case SpecialPaths.Desktop:
                        result = System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                        break;
                    case SpecialPaths.Documents:
                        result = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                        break;
                    case SpecialPaths.Pictures:
                        result = System.Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
                        break;
                    case SpecialPaths.Musics:
                        result = System.Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
                        break;
                    case SpecialPaths.ApplicationData:
                        result = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                        break;
                    case SpecialPaths.CommonApplicationData:
                        result = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                        break;
                    case SpecialPaths.Temp:
                        result = Path.GetTempPath();
                        break;
                    default: return null;
                }
                specialPaths[type] = result;
            }
            return result;
        }

        /// <summary>
        /// Built on the first IsSystemPath call and reused afterwards.
        /// </summary>
        private static String[] safePathes;
        private static String[] dangerousPathes;
        /// <summary>
        /// pathがシステムの場所かを判定します。
        /// </summary>
        public static Boolean IsSystemPath(string path) {
            if(safePathes == null) {
                safePathes = new string[]{
                    Application.StartupPath,
                    GetSpecialPath( SpecialPaths.Desktop),
                    GetSpecialPath( SpecialPaths.Documents),
                    GetSpecialPath( SpecialPaths.Musics),
                    GetSpecialPath( SpecialPaths.Pictures),
                    GetSpecialPath( SpecialPaths.Temp),
                    GetSpecialPath( SpecialPaths.ApplicationData),
                    GetSpecialPath( SpecialPaths.CommonApplicationData),
                };
            }
            if(dangerousPathes == null) {
                dangerousPathes = new string[]{
                    GetSpecialPath(SpecialPaths.Windows),
                    GetSpecialPath(SpecialPaths.WindowsSystem),
                    GetSpecialPath(SpecialPaths.ProgramFiles),
                    GetSpecialPath(SpecialPaths.StartMenu),
                    GetSpecialPath(SpecialPaths.UserStartup),
                    GetSpecialPath(SpecialPaths.UserProgramsMenu),
                };
            }

            if (!IsValidPath(path))
                return false;

            string windows = GetSpecialPath( SpecialPaths.WindowsSystem);

            //ワイルドカードが含まれたファイル名の場合
            if (IsPatten(Path.GetFileName(path))) {
                // For a wildcard name only its folder is judged, or the current directory when
                // there is no folder part.
                path = OnlyDirectory(path);
                if (path.Length == 0)
                    path = System.Environment.CurrentDirectory;
            }

            string fullFile = Path.GetFullPath(path);
            // Suffixing both sides keeps the prefix tests on folder boundaries, so a safe folder
            // "C:\Temp" does not cover "C:\Temp2".
            string suffixedFile = YenSuffix(fullFile);

            for(int i = 0; i < safePathes.Length;i++) {
                if(suffixedFile.StartsWith(YenSuffix(safePathes[i]),StringComparison.CurrentCultureIgnoreCase)) {
                    return false;
                }
            }
            // windows.Substring(0, 3) is the drive root of the system folder, such as "C:\"; a
            // path whose parent is that root, like "C:\boot.ini" or the folder "C:\Tools" written
            // without a trailing separator, counts as a system path.
            if (string.Compare(OnlyDirectory(fullFile), windows.Substring(0, 3), true) == 0) {
                return true;
            }

            for(int i = 0; i < dangerousPathes.Length;i++) {
                // Both end in a separator, so "C:\WindowsX" does not match "C:\Windows".
                if(suffixedFile.StartsWith(YenSuffix(dangerousPathes[i]),StringComparison.CurrentCultureIgnoreCase)) {
                    return true;
                }
            }
            return false;
        }

        internal static bool IsValidPath(string fullPath) {
            // False when any character appears in Path.GetInvalidPathChars; an empty string
            // passes.
            string invalids = new string(Path.GetInvalidPathChars());
            for (int i = 0; i < fullPath.Length; i++) {
                if (invalids.IndexOf(fullPath[i]) != -1) {
                    return false;
                }
            }
            return true;
        }
    }
}
