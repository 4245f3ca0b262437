/*
 * Builds the column configuration that drives spreadsheet imports and links it to the headers of
 * an uploaded Excel file. An ImportConfig comes either from entity metadata (looked up by name,
 * with a query entity resolved to its underlying entity) or from XML. GetImportMatchConfig pairs
 * its columns with the header names read from the Excel stream. SetImportMatchConfig turns the
 * edited match back into an ImportConfig that keeps only matched columns, and GetImportEntityList
 * then converts the file into entities with it. The remaining helpers open files, map and confine
 * paths to the temp upload folder, list .xls files and cut dot-separated codes to a given depth.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Xml;
using System.Xml.Serialization;

using VALRELIO.AppFrame.Common;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.Metadata.Model;
using VALRELIO.Runtime.Metadata.Model.Entity;
using VALRELIO.Runtime.Metadata.Model.Query;

namespace VALRELIO.AppFrame.Biz.ImportExport
{
    /// <summary>
    /// Holds only static members and no fields, so calls share no state beyond the config objects
    /// passed between them.
    /// </summary>
    public class ImportUtils
    {
        /// <summary>
        /// Always asks for the Excel converter, whatever the stream holds; the stream and config
        /// pass through unchanged, and only the entity list is kept from the result.
        /// </summary>
        public static IList<IEntity> GetImportEntityList(Stream fileStream, ImportConfig config)
        {
            IConverter converter= ConverterFactory.GetConverter(ConverterFactory.ConverterType.EXCEL);
            ConvertResult result= converter.GetEntities(fileStream,config);
            return result.EntityList;
        }

        /// <summary>
        /// Starts with the given name and SheetName "sheet1", then fills ImportColumnList from
        /// metadata. For a query entity, EntityName is overwritten with the underlying entity's
        /// name, and the columns come from that entity. CheckIsEntity throws CANNOT_FOUND_ENTITY
        /// when the name resolves to nothing or to neither kind of entity.
        /// </summary>
        public static ImportConfig GetImportConfig(string entityName)
        {
            ImportConfig config=new ImportConfig();
            config.EntityName = entityName;
            config.SheetName = "sheet1";

            IEntityInfo entityInfo= MetadataHelper.Instance.GetEntityInfo(entityName);

            bool isEntity=CheckIsEntity(entityInfo);

            if (isEntity)
            {
                CreateImportConfig(entityInfo,config);
            }
            else
            {
                string queryEntityName = ((QueryEntityInfo)entityInfo).EntityName;
                config.EntityName = queryEntityName;

                IEntityInfo peInfo=MetadataHelper.Instance.GetEntityInfo(queryEntityName);
                CreateImportConfig(peInfo, config);
            }
           
            return config;
        }

        /// <summary>
        /// Resolves the name the same way as GetImportConfig, but builds columns from persistent
        /// properties only. Columns are named by database column rather than alias, and key
        /// properties are included.
        /// </summary>
        public static ImportConfig GetImportConfigForGSQL(string entityName)
        {
            ImportConfig config = new ImportConfig();
            config.EntityName = entityName;
            config.SheetName = "sheet1";

            IEntityInfo entityInfo = MetadataHelper.Instance.GetEntityInfo(entityName);

            bool isEntity = CheckIsEntity(entityInfo);

            if (isEntity)
            {
                PersistentEntityInfo pEntityInfo = entityInfo as PersistentEntityInfo;
                CreateImportConfigForGSQL(pEntityInfo, config);
            }
            else
            {
                string queryEntityName = ((QueryEntityInfo)entityInfo).EntityName;
                config.EntityName = queryEntityName;

                IEntityInfo peInfo = MetadataHelper.Instance.GetEntityInfo(queryEntityName);
                PersistentEntityInfo pEntityInfo = peInfo as PersistentEntityInfo;
                CreateImportConfigForGSQL(pEntityInfo, config);
            }

            return config;
        }

        /// <summary>
        /// Adds one column per persistent property, with key columns flagged IsKey. Reference names
        /// are set empty, so GetImportMatchConfig treats every column here as a plain property.
        /// </summary>
        private static void CreateImportConfigForGSQL(PersistentEntityInfo entityInfo, ImportConfig config)
        {
            foreach (IPersistentPropertyInfo ppInfo in entityInfo.GetAllPersistentProperties())
            {
                PersistentPropertyInfo propertyInfo =(PersistentPropertyInfo) ppInfo;
                ImportColumn importColumn = new ImportColumn();

                if (propertyInfo.IsKey)
                {
                    importColumn.IsKey = true;
                }
                importColumn.IsNullable = propertyInfo.IsNullable;
                importColumn.ColumnName = propertyInfo.ColumnName;
                importColumn.PropertyName = propertyInfo.Name; 
                importColumn.ReferenceEntityName = string.Empty;
                importColumn.ReferencePropertyName = string.Empty;

                config.ImportColumnList.Add(importColumn);
            }
        }

        /// <summary>
        /// Works in two passes. First, each plain non-key property becomes a column, while
        /// reference-typed properties are set aside by name. Then each reference is expanded one
        /// level: every non-key, non-reference property of the referenced entity becomes a column.
        /// Example: property Area of type Region, where Region has Code and Name, yields two
        /// columns with PropertyName "Area", ColumnName taken from the aliases of Code and Name,
        /// and ReferenceEntityName set to Region's full type name.
        /// </summary>
        private static void CreateImportConfig(IEntityInfo iEntityInfo, ImportConfig config)
        {
            Dictionary<string, IPropertyInfo > referenceProperties = new Dictionary<string, IPropertyInfo >();
            foreach (IPropertyInfo propertyInfo in iEntityInfo.GetAllProperties())
            {
                if (propertyInfo.DataType.BasicType == BasicDataType.ReferType)
                {
                    referenceProperties.Add(propertyInfo.Name, propertyInfo);
                    continue;
                }
                if (propertyInfo.IsKey)
                {
                    continue;
                }

                SetColumnValue(propertyInfo, null, iEntityInfo,false, config);
            }

            foreach (string key in referenceProperties.Keys)
            {
                // The reference property's DataType.FullTypeName serves as the metadata name of
                // the referenced entity.
                IEntityInfo referenceEntityInfo = MetadataHelper.Instance.GetEntityInfo(referenceProperties[key].DataType.FullTypeName);
                foreach (IPropertyInfo propertyInfo in referenceEntityInfo.GetAllProperties())
                {
                    if (propertyInfo.DataType.BasicType == BasicDataType.ReferType ||
                        propertyInfo.IsKey )
                    {
                        continue;
                    }
                    SetColumnValue(referenceProperties[key], propertyInfo, referenceEntityInfo, true, config);
                }
                
            }
        }

        /// <summary>
        /// When isEntity is true, this builds a reference column: propertyInfo is the referencing
        /// property, referPropertyInfo is the referenced entity's property whose alias names the
        /// column, and entityInfo is the referenced entity. PropertyName is always the outer
        /// property's name, so reference columns can share it and differ only by
        /// ReferenceEntityName and ReferencePropertyName, which SetImportMatchConfig depends on.
        /// IsNullable is copied only for plain columns.
        /// </summary>
        private static void SetColumnValue(IPropertyInfo propertyInfo, IPropertyInfo referPropertyInfo ,IEntityInfo entityInfo, bool isEntity, ImportConfig config)
        {
            ImportColumn column=new ImportColumn ();
            column.PropertyName = ((IMetadataObject) propertyInfo).Name;
            column.EntityAlias = ((IMetadataObject)entityInfo).Alias.ToString();

            if (isEntity)
            {
                column.ColumnName = ((IMetadataObject)referPropertyInfo).Alias.ToString();

                column.ReferenceEntityName = propertyInfo.DataType.FullTypeName;
                column.ReferencePropertyName = ((IMetadataObject)referPropertyInfo).Name;
            }
            else
            {      
                column.ColumnName = ((IMetadataObject)propertyInfo).Alias.ToString();
                column.ReferenceEntityName = string.Empty;
                column.ReferencePropertyName = string.Empty;
                column.IsNullable = propertyInfo.IsNullable;
            }
            config.ImportColumnList.Add(column);
        }

        /// <summary>
        /// Deserializes an ImportConfig from XML with DTD processing prohibited and no resolver, so
        /// no external documents are loaded. Any failure is reported as ERROR_FORMAT_XMLNODE. The
        /// stream is closed in every case, so callers must not reuse it.
        /// </summary>
        public static ImportConfig GetImportConfig(Stream fileStream)
        {
            ImportConfig config;

            XmlSerializer xs=new XmlSerializer(typeof(ImportConfig));

            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;

            try
            {
                config = (ImportConfig)xs.Deserialize(XmlReader.Create(fileStream, settings));
            }
            catch
            {
                throw new ExcelOperateException(ErrorCode.ERROR_FORMAT_XMLNODE);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
            return config;
        }

        /// <summary>
        /// Reads the header names from the Excel stream, closes it, and maps any read failure to
        /// ERROR_FORMART_EXCEL. It then builds one match column per config column: a column whose
        /// name is among the headers is pre-matched, otherwise SourceField is empty. SourceConfig
        /// is the same config object, so changes made in the loop travel with it.
        /// </summary>
        public static ImportMatchConfig GetImportMatchConfig(Stream fileStream, ImportConfig config)
        {
            ExcelOperator excelOperator= new ExcelOperator();
            List<string> columnNameList;

            try
            {
                columnNameList = excelOperator.GetExcelColunms(fileStream);
            }
            catch
            {
                throw new ExcelOperateException(ErrorCode.ERROR_FORMART_EXCEL);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }

            ImportMatchConfig matchConfig=new ImportMatchConfig ();
            matchConfig.EntityName = config.EntityName;
            matchConfig.SheetName = config.SheetName;
            matchConfig.ComboxDataSource = columnNameList;
            matchConfig.SourceConfig = config;
            bool match;
            
            foreach (ImportColumn column in config.ImportColumnList)
            {
                // This changes the caller's config: a blank ColumnName falls back to the
                // PropertyName, which is then used for matching and for TargetField.
                if (string.IsNullOrEmpty(column.ColumnName))
                {
                    column.ColumnName = column.PropertyName;
                }
                // List.Contains compares exactly, so a header "name" does not match a column
                // "Name".
                match= columnNameList.Contains(column.ColumnName);
                ImportMatchColumn columnMatch=new ImportMatchColumn();
                // Joins the owning entity's alias and the column name, e.g. alias Employee and
                // column Name give "Employee-Name".
                columnMatch.TargetField = column.EntityAlias + "-" + column.ColumnName;
                if (match)
                {
                    columnMatch.SourceField = column.ColumnName;
                }
                else
                {
                    columnMatch.SourceField = string.Empty;
                }
                columnMatch.PropertyName = column.PropertyName;

                // Plain columns get "NoData" in both reference fields, which SetImportMatchConfig
                // reads back as "no reference".
                if (string.IsNullOrEmpty(column.ReferenceEntityName))
                {
                    columnMatch.ReferenceEntityName = "NoData";
                    columnMatch.ReferencePropertyName = "NoData";
                }
                else
                {
                    columnMatch.ReferenceEntityName = column.ReferenceEntityName;
                    columnMatch.ReferencePropertyName = column.ReferencePropertyName;
                }
                columnMatch.IsNullable = column.IsNullable;

                matchConfig.ImportMatchColumList.Add(columnMatch);
            }
            return matchConfig;
        }

        /// <summary>
        /// Reverses GetImportMatchConfig. It deserializes the edited match, and for each match
        /// column finds the matching column in the embedded SourceConfig and sets its ColumnName to
        /// the chosen SourceField. Plain columns are found by PropertyName alone; reference columns
        /// also need both reference names, since several share one PropertyName. Only columns that
        /// are found are kept, in match order, and an unmatched SourceField stays as an empty
        /// ColumnName.
        /// </summary>
        public static ImportConfig SetImportMatchConfig(string matchConfigCodes)
        {
            ImportMatchConfig matchConfig = ExcelOperator.DeserializeToObject<ImportMatchConfig>(matchConfigCodes);
            ImportConfig config = matchConfig.SourceConfig;

            List<ImportColumn> columnList=new List<ImportColumn>();
            foreach (ImportMatchColumn matchColumn  in matchConfig.ImportMatchColumList)
            {
                if (matchColumn.ReferenceEntityName == "NoData")
                {
                    // Find returns the first hit, so plain columns sharing a PropertyName would
                    // all resolve to the first one.
                    ImportColumn column = config.ImportColumnList.Find(x => x.PropertyName == matchColumn.PropertyName);
                    if (column != null)
                    {
                        column.ColumnName = matchColumn.SourceField;
                        column.ReferenceEntityName = string.Empty;
                        column.ReferencePropertyName = string.Empty;
                        columnList.Add(column);
                    }
                    continue;
                }

                ImportColumn referenceColumn = config.ImportColumnList.Find(x => x.PropertyName == matchColumn.PropertyName && x.ReferenceEntityName == matchColumn.ReferenceEntityName && x.ReferencePropertyName == matchColumn.ReferencePropertyName);
                if (referenceColumn != null)
                {
                    referenceColumn.ColumnName = matchColumn.SourceField;
                    columnList.Add(referenceColumn);
                }
            }

            // Replacing the list drops every config column that no match column pointed to.
            config.ImportColumnList= columnList;
            return config;
        }

        public static bool CheckFileExist(string filepath)
        {
            return File.Exists(filepath);
        }

        /// <summary>
        /// Opens the file read-only; a missing file raises CANNOT_FOUND_EXCELFILE and any open
        /// failure raises CANNOT_LOAD_FILE. The caller owns the returned stream and must close it.
        /// </summary>
        public static Stream GetFileStream(string filepath)
        {
            if (!CheckFileExist(filepath))
            {
                throw new ExcelOperateException(ErrorCode.CANNOT_FOUND_EXCELFILE);
            }

            FileStream fs = null;
            try
            {
                fs = new FileStream(filepath, FileMode.Open, FileAccess.Read);
            }
            catch
            {
                if (fs != null)
                {
                    fs.Close();
                }
                throw new ExcelOperateException(ErrorCode.CANNOT_LOAD_FILE);
            }

            return fs;
        }
        /// <summary>
        /// Same as GetFileStream, but typed as FileStream so it can be passed to GetStreamReader.
        /// </summary>
        public static FileStream GetFileStreamTemp(string filepath)
        {
            if (!CheckFileExist(filepath))
            {
                throw new ExcelOperateException(ErrorCode.CANNOT_FOUND_EXCELFILE);
            }

            FileStream fs = null;
            try
            {
                fs = new FileStream(filepath, FileMode.Open, FileAccess.Read);
            }
            catch
            {
                if (fs != null)
                {
                    fs.Close();
                }
                throw new ExcelOperateException(ErrorCode.CANNOT_LOAD_FILE);
            }

            return fs;
        }

        /// <summary>
        /// Wraps the stream in a UTF-8 reader; disposing the reader also closes the underlying
        /// FileStream.
        /// </summary>
        public static StreamReader GetStreamReader(FileStream stream)
        {
            StreamReader reader = null;
            try
            {
                reader = new StreamReader(stream, Encoding.UTF8);
            }
            catch
            {
                if (reader != null)
                {
                    reader.Close();
                }
                throw new ExcelOperateException(ErrorCode.CANNOT_LOAD_FILE);
            }

            return reader;
        }
        /// <summary>
        /// Maps a name relative to the web temp upload folder to a physical path, rejecting any
        /// path that resolves outside that folder, such as one with "..\" segments. Every failure,
        /// including a missing HttpContext, becomes CANNOT_FOUND_EXCELFILE, because the catch
        /// replaces all exceptions with that code. The file itself is not checked for existence.
        /// </summary>
        public static string GetFullFilePath(string filePath)
        {
            StringBuilder virtualPath = new StringBuilder();
            virtualPath.Append("/FileStorage/DataFiles/Temp/");//此处的存储路径为正式上传文件的根目录

            virtualPath.Append(filePath);

            string path = string.Empty;
            try
            {
                path = HttpContext.Current.Server.MapPath(virtualPath.ToString());
                if (!IsInTempFolder(path))
                {
                    throw new ExcelOperateException(ErrorCode.CANNOT_FOUND_EXCELFILE);
                }
            }
            catch
            {
                throw new ExcelOperateException(ErrorCode.CANNOT_FOUND_EXCELFILE);
            }

            return path;
        }

        /// <summary>
        /// Both paths go through GetFullPath, so ".." segments are resolved before comparing, and
        /// case is ignored. The trailing separator on the root stops a sibling such as Temp2 from
        /// passing the prefix test. The second clause accepts the root folder itself when it is
        /// given without a trailing separator.
        /// </summary>
        private static bool IsInTempFolder(string path)
        {
            string root = Path.GetFullPath(HttpContext.Current.Server.MapPath("/FileStorage/DataFiles/Temp/"));
            string separator = Path.DirectorySeparatorChar.ToString();
            if (!root.EndsWith(separator))
            {
                root += separator;
            }
            string full = Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase)
                || (full + separator).Equals(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 文件服务临时目录下的文件路径，不在该目录下时视为找不到文件
        /// </summary>
        public static string GetTempFilePath(string filePath)
        {
            // The backslash makes the root end in a separator before the prefix test. Resolving
            // root plus filePath with GetFullPath turns ".." segments into the real location, so a
            // result outside the root fails the StartsWith check.
            string root = Path.GetFullPath(VALRELIO.Services.FileService.Configuration.FileServerDefaultStorageDataFilesTempFullDir + @"\");
            string path = Path.GetFullPath(root + filePath);
            if (!path.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                throw new ExcelOperateException(ErrorCode.CANNOT_FOUND_EXCELFILE);
            }
            return path;
        }

        /// <summary>
        /// Returns false for a query entity and true for a persistent one; null, or an entity of
        /// neither kind, throws CANNOT_FOUND_ENTITY. An object implementing both interfaces counts
        /// as a query entity.
        /// </summary>
        private static bool CheckIsEntity(IEntityInfo iEntityInfo)
        {

            IQueryEntityInfo queryInfo = iEntityInfo as IQueryEntityInfo;
            IPersistentEntityInfo peInfo = iEntityInfo as IPersistentEntityInfo;

            if (iEntityInfo == null)
            {
                throw new ExcelOperateException(ErrorCode.CANNOT_FOUND_ENTITY);
            }

            if (queryInfo == null)
            {
                if (peInfo == null)
                {
                    throw new ExcelOperateException(ErrorCode.CANNOT_FOUND_ENTITY);
                }

                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns the bare names of .xls files in a subfolder of the temp upload folder. A path
        /// outside that folder, a missing folder, or no matching files all give an empty array
        /// instead of an error.
        /// </summary>
        public static string[] GetFolderFiles(string folderPath)
        {
            folderPath = HttpContext.Current.Server.MapPath("/FileStorage/DataFiles/Temp/" + folderPath);//此处的存储路径为正式上传文件的根目录

            if (!IsInTempFolder(folderPath))
            {
                return new string[0];
            }

            DirectoryInfo folder = new DirectoryInfo(folderPath);

            if (!folder.Exists)
            {
                return new string[0];
            }

            // With a three-letter extension in the pattern, .NET's GetFiles also returns files
            // such as .xlsx whose extension starts with "xls".
            FileInfo[] files = folder.GetFiles("*.xls");

            if (files.Length < 1)
            {
                return new string[0];
            }

            int i = 0;
            string[] result = new string[files.Length];
            foreach (FileInfo fi in files)
            {
                result.SetValue(fi.Name, i); 
                i++;
            }

            return result;
        }
        //添加编码截取功能20121123
        public static int GetFullCodeLength(string code)
        {
            // Counts dot-separated segments, so "01.02.03" gives 3. A code without a dot gives 0
            // rather than 1, and so do null and empty.
            if (string.IsNullOrEmpty(code))
            {
                return 0;
            }
            if (!code.Contains("."))
            {
                return 0;
            }
            
            return code.Split('.').Count();
        }

        /// <summary>
        /// Returns the first length segments joined by dots, e.g. length 2 of "01.02.03" gives
        /// "01.02". A code without a dot, or a length above the segment count, gives empty. Zero or
        /// a negative length also gives empty, since the loop never runs.
        /// </summary>
        public static string GetFullCodeByLenth(int length, string fullCode)
        {
            if (string.IsNullOrEmpty(fullCode))
            {
                return string.Empty;
            }
            if (!fullCode.Contains("."))
            {
                return string.Empty;
            }

            string[] codeParts = fullCode.Split('.');
            if (length>codeParts.Length)
            {
                return string.Empty;
            }
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < length; i++)
            {
                if (i < length - 1)
                {
                    builder.Append(codeParts[i]+".");
                }
                else
                {
                    builder.Append(codeParts[i]);
                }
            }

            return builder.ToString();
        }

    }
}
