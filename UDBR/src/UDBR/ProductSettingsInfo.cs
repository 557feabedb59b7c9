/*
 * Describes an installed product and where its data lives, and moves that description to and from
 * JSON with DataContractJsonSerializer. CurrentAppProductInfo builds a snapshot from
 * ProductPathInfo and the process bitness. Save writes a snapshot to a file and widens the file's
 * access rights, and the two Load overloads read it back from a file or a stream. The file
 * overload also walks LSettingsInfo to restore parent links, which JSON does not carry.
 * IsCurentOlderVersion compares two four-part version strings component by component.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.Serialization;
using System.Diagnostics;
using System.Windows.Forms;

using SimplesNET;
using ProductPathInfo;


namespace UDBR
{
    /// <summary>
    /// Иформация о продукте и его настройках
    /// </summary>
    [DataContract]
    public class ProductSettingsInfo
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Version { get; set; }
        [DataMember]
        public int BytePlatform { get; set; }
        [DataMember]
        public string Platform { get; set; }
        [DataMember]
        public double TimeSecondCollect { get; set; }
        [DataMember]
        public DateTime CreateDateTime { get; set; }
        [DataMember]
        public List<SettingsInfoCollect> LProductSettings { get; set; }
        [DataMember]
        public List<SettingsInfoCollect> LSettingsInfo { get; set; }


        /// <summary>
        /// The deserializer does not run this constructor, so these defaults apply only to objects
        /// built in code, such as in CurrentAppProductInfo.
        /// </summary>
        public ProductSettingsInfo()
        {
            LSettingsInfo = new List<SettingsInfoCollect>();
            // Takes the folder of the portfolio database file and appends a backslash, so the
            // comparison with DefaultDatabasePath below is made on a folder path ending in a
            // separator.
            string dataBasePath = string.Format(@"{0}\", Path.GetDirectoryName(ProductPathInfo.ProductPathInfo.PortfolioGDBFilePath));
            string opsPath = ProductPathInfo.ProductPathInfo.OPTDataPath;
            LProductSettings = new List<SettingsInfoCollect>
            {
                new SettingsInfoCollect()
                {
                    // Each entry keeps the current path in Name and, in Value, a boolean telling
                    // whether that path equals the default; the comparison is ordinal and
                    // case-sensitive.
                    TypeData = TypeData.DatabasePath,
                    Name = dataBasePath,
                    Value = (string.Equals( dataBasePath, ProductPathInfo.ProductPathInfo.DefaultDatabasePath))
                },
                new SettingsInfoCollect()
                {
                    TypeData = TypeData.OPTDataPath,
                    Name = opsPath,
                    Value = (string.Equals( opsPath, ProductPathInfo.ProductPathInfo.DefaultOPTDataPath))
                }
            };
        }

        /// <summary>
        /// Текущая информация о системе. Используется в момент
        /// создания архива
        /// </summary>
        /// <returns></returns>
        public static ProductSettingsInfo CurrentAppProductInfo()
        {
            // TimeSecondCollect and CreateDateTime are left at their defaults here; Platform is
            // NET when the product name contains "net" in any letter case, otherwise Std.
            return new ProductSettingsInfo()
            {
                Name = ProductPathInfo.ProductPathInfo.ProductName,
                Version = ProductPathInfo.ProductPathInfo.ProductVersion,
                BytePlatform = Environment.Is64BitProcess ? 64 : 32,
                Platform = ProductPathInfo.ProductPathInfo.ProductName.ToLowerInvariant().Contains("net") ? "NET" : "Std",
            };
        }

        /// <summary>
        /// Сохранение объекта в json формате
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="pInfo"></param>
        public static void Save(string fileName, ProductSettingsInfo pInfo)
        {
            var serializer = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(ProductSettingsInfo));
            // File.Create overwrites an existing file, and any failure in writing or in granting
            // access is only traced, so the caller gets no signal that the file was not saved.
            try
            {
                using (var writeStream = File.Create(fileName))
                {
                    serializer.WriteObject(writeStream, pInfo);
                }
                //даем разрешения на файл на запись
                FileHelper.GrantAccess(fileName, true, false, false);
            }
            catch (Exception ex)
            {
                Trace.TraceError("{0}\r{1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Загрузка параметров из файла в json формате
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static ProductSettingsInfo Load(string fileName)
        {
            var serializer = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(ProductSettingsInfo));
            // Every exception, such as a missing file or malformed JSON, is traced and turned into
            // a null result.
            try
            {
                using (var readStream = new FileStream(fileName, FileMode.Open))
                {
                    // Parent links are not serialized, so after reading, each top-level entry
                    // rebuilds ParentInfo through its whole subtree via SetChildsParent.
                    ProductSettingsInfo pInfo = serializer.ReadObject(readStream) as ProductSettingsInfo;
                    //У объектов смотрим родителя
                    pInfo.LSettingsInfo.ForEach(sI => sI.SetChildsParent());

                    return pInfo;
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("{0}\r{1}", ex.Message, ex.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Загрузка параметров из потока в json формате
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public static ProductSettingsInfo Load(Stream stream, out string error)
        {
            var serializer = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(ProductSettingsInfo));
            try
            {
                // Disposing the reader also closes the caller's stream.
                using (var s = new StreamReader(stream))
                {
                    // Unlike the file overload, parent links are not rebuilt here, so ParentInfo
                    // of nested entries stays unset until SetChildsParent is called.
                    ProductSettingsInfo pInfo = (ProductSettingsInfo)serializer.ReadObject(s.BaseStream);

                    //нет ошибки
                    error = string.Empty;

                    return pInfo;
                }
            }
            catch (Exception ex)
            {
                // The message and stack trace are both returned through error and traced, and the
                // result is null; on success error is empty.
                error = string.Format("{0}\r{1}", ex.Message, ex.StackTrace);
                Trace.TraceError(error);

                return null;
            }
        }

        public string FriendlyVersionName
        {
            get { return string.Format("{0} {1} ({2}-bit)", Name, Version, BytePlatform.ToString()); }
        }

        /// <summary>
        /// Является ли архив более старой версии
        /// </summary>
        /// <param name="curentVersion"></param>
        /// <param name="arhiveVersion"></param>
        /// <returns></returns>
        public static bool? IsCurentOlderVersion(string curentVersion, string arhiveVersion)
        {
            // Stays null when either string is blank or when all four components are equal.
            bool? isCurentOlder = null;

            if (!string.IsNullOrWhiteSpace(curentVersion) && !string.IsNullOrWhiteSpace(arhiveVersion))
            {
                // Both versions must split into exactly four dot-separated parts, otherwise the
                // result is null.
                string[] strArrCurent = curentVersion.Split('.');
                string[] strArrArh = arhiveVersion.Split('.');

                //если версии не соответствуют формату
                if (strArrCurent.Length != 4 || strArrArh.Length != 4)
                {
                    return null;
                }

                for (int i = 0; i < 4; i++)
                {
                    // The initial values are overwritten by TryParse; because of the &&, the
                    // archive part is parsed only if the current part parsed.
                    int intCurent = 1;
                    int intArh = 1;
                    //если версии являются целочисленными значениями
                    if (int.TryParse(strArrCurent[i], out intCurent) && int.TryParse(strArrArh[i], out intArh))
                    {
                        if (intCurent > intArh)
                        {
                            isCurentOlder = true;
                            break;
                        }
                        if (intCurent < intArh)
                        {
                            isCurentOlder = false;
                            break;
                        }
                    }
                    else
                    {
                        isCurentOlder = null;
                        break;
                    }
                }
            }

            return isCurentOlder;
        }

    }
}
