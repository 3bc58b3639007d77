/*
 * Turns a numeric nation code into its Chinese name by position in a fixed table.
 */
namespace VelraTro.Security.Model.Labor
{
    /// <summary>
    /// 民族代码(GB/T 3304)扩展
    /// </summary>
    public static class NationExtensions
    {
        /// <summary>
        /// The order is the code: each entry's index plus one is the code it answers.
        /// </summary>
        private static readonly string[] names =
        {
            "汉族", "蒙古族", "回族", "藏族", "维吾尔族", "苗族", "彝族", "壮族", "布依族", "朝鲜族",
            "满族", "侗族", "瑶族", "白族", "土家族", "哈尼族", "哈萨克族", "傣族", "黎族", "傈僳族",
            "佤族", "畲族", "高山族", "拉祜族", "水族", "东乡族", "纳西族", "景颇族", "柯尔克孜族", "土族",
            "达斡尔族", "仫佬族", "羌族", "布朗族", "撒拉族", "毛南族", "仡佬族", "锡伯族", "阿昌族", "普米族",
            "塔吉克族", "怒族", "乌孜别克族", "俄罗斯族", "鄂温克族", "德昂族", "保安族", "裕固族", "京族", "塔塔尔族",
            "独龙族", "鄂伦春族", "赫哲族", "门巴族", "珞巴族", "基诺族",
        };

        /// <summary>
        /// 民族代码转中文名称，未知代码返回 null
        /// </summary>
        public static string ToChinese(this int nation)
        {
            // Codes are 1-based: 1 gives names[0] and 56 (names.Length) gives the last entry.
            // Zero, negative numbers and anything above 56 give null.
            return nation >= 1 && nation <= names.Length ? names[nation - 1] : null;
        }
    }
}
