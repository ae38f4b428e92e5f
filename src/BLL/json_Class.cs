/*
 * Turns a JSON-like course list into Model.FENVEVIO_Class objects by string scanning rather than a
 * JSON parser. CreateModel cuts the text at each closing brace, skips pieces without an "id" key,
 * and reads six fields from each remaining piece, URL-decoding each one through
 * FileManage.MyUrlDeCode.
 */
using FENVEVIOUtility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using SystemHelpLibrary.Model;

namespace SystemHelpLibrary.BLL
{
    public class json_Class
    {
        public List<Model.FENVEVIO_Class> CreateModel(string json)
        {
            List<Model.FENVEVIO_Class> list = new List<Model.FENVEVIO_Class>();
            // Splitting on '}' yields one piece per record, plus a trailing piece after the final
            // brace, which has no "id" key and is skipped.
            string[] strArray = json.Split('}');
            foreach (string s in strArray)
            {
                // TrimStart(',') drops the separator left at the start of every piece after the
                // first. For example, `,{"id":"5",...` becomes `"id":"5",...`.
                string strR = s.TrimStart(',').Trim('{', '}');
                if (strR.IndexOf("\"id\":") < 0)
                {
                    continue;
                }
                Model.FENVEVIO_Class model = new Model.FENVEVIO_Class();
                // Each field is read as the text after its key up to the next comma. For example,
                // `"5","class_name"...` gives `"5"`, which has its quotes trimmed and converts to
                // 5.
                string strTemp = strR.Substring(strR.IndexOf("\"id\":") + "\"id\":".Length);
                model.ClassId = Convert.ToInt32(FileManage.MyUrlDeCode(strTemp.Substring(0, strTemp.IndexOf(",")).Trim('"')));
                strTemp = strR.Substring(strR.IndexOf("\"class_name\":") + "\"class_name\":".Length);
                model.ClassName = FileManage.MyUrlDeCode(strTemp.Substring(0, strTemp.IndexOf(","))).Trim('"');
                strTemp = strR.Substring(strR.IndexOf("\"up_class\":") + "\"up_class\":".Length);
                model.UpClass = Convert.ToInt32(FileManage.MyUrlDeCode(strTemp.Substring(0, strTemp.IndexOf(","))).Trim('"'));
                strTemp = strR.Substring(strR.IndexOf("\"appControlFile\":") + "\"appControlFile\":".Length);
                model.AppControlFile = FileManage.MyUrlDeCode(strTemp.Substring(0, strTemp.IndexOf(","))).Trim('"');
                strTemp = strR.Substring(strR.IndexOf("\"sign\":") + "\"sign\":".Length);
                model.Sign = FileManage.MyUrlDeCode(strTemp.Substring(0, strTemp.IndexOf(","))).Trim('"');
                strTemp = strR.Substring(strR.IndexOf("\"app_menu\":") + "\"app_menu\":".Length);
                // app_menu is read last, with no comma cut, so it takes everything to the end of
                // the piece.
                model.AppMenu = FileManage.MyUrlDeCode(strTemp).Trim('"');
                list.Add(model);
            }
            return list;
        }

    }
}
