/*
 * Extension helpers that turn local values into the upstream platform's formats and codes. The
 * emptiness checks (HasVal, IsEmpty, Value) underlie the others, and ImageAbsoluteUri also depends
 * on the static ImageHost set during service registration. Pay units, corporate document types and
 * position names are each mapped to platform code strings, and each mapping falls back to a fixed
 * default when a value is not known.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace VelraTro.Security.Upstream.JZ
{
    /// <summary>
    /// 对象扩展。
    /// </summary>
    internal static class ObjectExtensions
    {
        /// <summary>
        /// Maps position names to work-type codes. Keys are compared exactly, with no trimming, so
        /// a name with extra spaces finds no match.
        /// </summary>
        private readonly static Dictionary<string, string> listWorkType;

        static ObjectExtensions()
        {
            // Dictionary.Add throws on a repeated key, so a duplicate name here would make the
            // type initializer fail and every member of this class unusable.
            listWorkType = new Dictionary<string, string>();

            listWorkType.Add("项目负责人", "210101");
            listWorkType.Add("劳资专管员", "210102");
            listWorkType.Add("注册工程师", "210103");
            listWorkType.Add("其他管理人员", "210104");
            listWorkType.Add("施工员", "210201");
            listWorkType.Add("质量员", "210202");
            listWorkType.Add("安全员", "210203");
            listWorkType.Add("标准员", "210204");
            listWorkType.Add("材料员", "210205");
            listWorkType.Add("机械员", "210206");
            listWorkType.Add("劳务员", "210207");
            listWorkType.Add("资料员", "210208");
            listWorkType.Add("推土、铲运机驾驶员", "21030101");
            listWorkType.Add("建筑电工", "21030102");
            listWorkType.Add("塔式起重机司机", "21030103");
            listWorkType.Add("建筑架子工", "21030104");
            listWorkType.Add("装载机司机", "21030105");
            listWorkType.Add("挖掘机驾驶员", "21030106");
            listWorkType.Add("物料提升机司机", "21030107");
            listWorkType.Add("施工升降机司机", "21030108");
            listWorkType.Add("物料提升机安装拆卸工", "21030109");
            listWorkType.Add("施工升降机安装拆卸工", "21030110");
            listWorkType.Add("高处作业吊篮安装拆卸工", "21030111");
            listWorkType.Add("外墙保温工", "21030112");
            listWorkType.Add("建筑起重司索信号工", "21030114");
            listWorkType.Add("塔式起重机安装拆卸工", "21030115");
            listWorkType.Add("木工", "21030201");
            listWorkType.Add("泥工", "21030202");
            listWorkType.Add("钢筋工", "21030203");
            listWorkType.Add("防水工", "21030204");
            listWorkType.Add("砼工", "21030205");
            listWorkType.Add("电焊工", "21030206");
            listWorkType.Add("水电工", "21030207");
            listWorkType.Add("杂工", "21030208");
            listWorkType.Add("架子工", "21030209");
            listWorkType.Add("油漆工", "21030210");
            listWorkType.Add("普通人员", "210401");
        }

        /// <summary>
        /// 图片主机，相对图片路径拼接到它上面(配置项 ImageHost)。
        /// </summary>
        internal static string ImageHost { get; set; }

        /// <summary>
        /// False for null, blank strings and empty collections, arrays or dictionaries, else true.
        /// </summary>
        public static bool HasVal(this object value)
        {
            // The string case must come before IEnumerable, because a string is also a sequence of
            // chars and "  " would otherwise count as a value. Any() stops at the first item, so a
            // one-shot sequence loses that item.
            return value switch
            {
                null => false,
                string text => !string.IsNullOrWhiteSpace(text),
                IEnumerable items => items.Cast<object>().Any(),
                _ => true,
            };
        }

        /// <summary>
        /// 是否为空或空白。
        /// </summary>
        public static bool IsEmpty(this string value)
        {
            // True for null, "" and whitespace such as "  ".
            return !value.HasVal();
        }

        /// <summary>
        /// 转为整数，不是数字时为 0。
        /// </summary>
        public static int ToInt(this string value)
        {
            // Leading and trailing spaces and a sign are accepted: " 12" gives 12, while "abc",
            // null and "9999999999" (beyond int) all give 0.
            return int.TryParse(value, out var result) ? result : 0;
        }

        /// <summary>
        /// Blank stays blank and an absolute http(s) url stays as it is; a relative path is joined to
        /// ImageHost.
        /// </summary>
        public static string ImageAbsoluteUri(this string value)
        {
            // Null and blank values are returned unchanged rather than joined to the host.
            if (value.IsEmpty()) return value;
            // Only http and https count as absolute here; any other scheme falls through and is
            // joined to ImageHost.
            if (Uri.TryCreate(value, UriKind.Absolute, out var uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)) return value;
            // Standard URI resolution applies: a value starting with "/" replaces the host's whole
            // path, and otherwise it replaces the host's last segment, so a host path of /a/b
            // joined with c.jpg gives /a/c.jpg.
            return new Uri(new Uri(ImageHost), value).ToString();
        }

        public static string Value(this string value)
        {
            // "  x " gives "x", while null and whitespace-only values give null.
            return value.HasVal() ? value!.Trim() : default;
        }

        /// <summary>
        /// 薪资单位转佳证通行薪资单位。
        /// 154 = 元/天
        /// 155 = 元/月
        /// 156 = 元/平方米
        /// 157 = 元/立方米
        /// 158 = 元/件/部/台
        /// </summary>
        /// <param name="way"></param>
        /// <returns></returns>
        public static string SalaryWayToWageApprovedWay(this string way)
        {
            // Maps a pay-unit name to a platform code. Any unknown unit, including null, defaults
            // to 154 (per day). Per piece maps to 158.
            return way switch
            {
                "天" => "154",
                "日" => "154",
                "月" => "155",
                "平方米" => "156",
                "立方米" => "157",
                "件" => "158",
                _ => "154",
            };
        }

        /// <summary>
        /// 证件类型 sbyte 转换成 佳证通证件类型。
        /// 175 身份证
        /// 176 临时身份证
        /// 177 户口簿
        /// 178 三代身份证
        /// 179 其它证件
        /// 180 建筑公司事企业法人营业执照
        /// 181 建筑公司事企业组织机构代码证
        /// 182 建筑公司事企业资质证书
        /// 183 建筑公司安全生产许可证
        /// 184 建筑公司事企业基本账户开户许可证
        /// 185 建筑公司事企业房屋租赁证
        /// 186 建筑公司事企业其它
        /// 187 军官证
        /// 188 建筑公司安全生产许可证（新）
        /// 189 建筑公司安全生产许可证（旧）
        /// 210 港澳居民往来内地通行证
        /// 211 台湾居民往来大陆通行证
        /// 212 港澳台居民港澳台通行证
        /// 213 外国人永久居住证
        /// 214 中华人民共和国外国人就业证
        /// 215 中华人民共和国外国人工作许可证
        /// </summary>
        /// <param name="corpType"></param>
        /// <returns></returns>
        public static string ConvertToBuildType(this long corpType)
        {
            // Codes without a case here, such as 0, 6, 8, 9 or any negative value, give 179; 10
            // and 11 both give 186. Of the codes listed above, this method can return only 179 to
            // 186 and 188.
            string result = "179";
            switch (corpType)
            {
                case 1L:
                    result = "180";
                    break;
                case 2L:
                    result = "181";
                    break;
                case 3L:
                    result = "182";
                    break;
                case 4L:
                    result = "183";
                    break;
                case 5L:
                    result = "184";
                    break;
                case 7L:
                    result = "185";
                    break;
                case 10L:
                case 11L:
                    result = "186";
                    break;
                case 12L:
                    result = "188";
                    break;
            }
            return result;
        }

        /// <summary>
        /// 职位到工种的转换。
        /// </summary>
        /// <param name="positionName"></param>
        /// <param name="identityType"></param>
        /// <returns></returns>
        public static string PositionNameToWorkType(this string positionName, sbyte identityType)
        {
            // The default depends on identityType: 1 gives 210104 and any other value gives
            // 21030211, a code not found in the dictionary.
            var workType = identityType == 1 ? "210104" : "21030211";

            // positionName must be non-null, because ContainsKey throws on a null key. Worked
            // cases: ("木工", 0) gives 21030201, and an unknown name with identityType 2 gives
            // 21030211.
            if (listWorkType.ContainsKey(positionName))
                workType = listWorkType[positionName];

            return workType;
        }
    }
}
