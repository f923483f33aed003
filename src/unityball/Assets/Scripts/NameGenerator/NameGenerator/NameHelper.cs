/*
 * Makes random Chinese-style names. Each one is a surname from _surnames followed by one or two
 * characters from the male or female pool; every pick is uniform and independent, and one Random
 * is shared by all calls.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 随机生成中文姓名：常见姓氏 + 一到两个男性或女性用字
/// </summary>
public static class NameHelper
{
    //常见姓氏
    private static readonly string[] _surnames =
    {
        "王", "李", "张", "刘", "陈", "杨", "黄", "赵", "吴", "周",
        "徐", "孙", "马", "朱", "胡", "郭", "何", "高", "林", "罗",
        "郑", "梁", "谢", "宋", "唐", "许", "韩", "冯", "邓", "曹",
        "彭", "曾", "肖", "田", "董", "袁", "潘", "于", "蒋", "蔡",
        "余", "杜", "叶", "程", "苏", "魏", "吕", "丁", "任", "沈",
        "姚", "卢", "姜", "崔", "钟", "谭", "陆", "汪", "范", "金",
        "石", "廖", "贾", "夏", "韦", "付", "方", "白", "邹", "孟",
        "熊", "秦", "邱", "江", "尹", "薛", "闫", "段", "雷", "侯",
        "龙", "史", "陶", "黎", "贺", "顾", "毛", "郝", "龚", "邵",
        "欧阳", "司马", "上官", "诸葛", "东方", "慕容"
    };

    //男性名用字
    private static readonly string _maleChars =
        "伟刚勇毅俊峰强军平保东文辉力明永健世广志义兴良海山仁波宁贵福生龙元全国胜学祥才发武新利清飞彬富顺信子杰涛昌成康星光天达安岩中茂进林有坚和彪博诚先敬震振壮会思群豪心邦承乐绍功松善厚庆磊民友裕河哲江超浩亮政谦亨奇固之轮翰朗伯宏言若鸣朋斌梁栋维启克伦翔旭鹏泽晨辰士以建家致树炎德行时泰盛雄琛钧冠策腾楠榕风航弘";

    //女性名用字
    private static readonly string _femaleChars =
        "秀娟英华慧巧美娜静淑惠珠翠雅芝玉萍红娥玲芬芳燕彩春菊兰凤洁梅琳素云莲真环雪荣爱妹霞香月莺媛艳瑞凡佳嘉琼勤珍贞莉桂娣叶璧璐娅琦晶妍茜秋珊莎锦黛青倩婷姣婉娴瑾颖露瑶怡婵雁蓓纨仪荷丹蓉眉君琴蕊薇菁梦岚苑婕馨瑗琰韵融园艺咏卿聪澜纯毓悦昭冰爽琬茗羽希宁欣飘育滢馥筠柔竹霭凝晓欢霄枫芸菲寒伊亚宜可姬舒影荔枝思丽";

    private static readonly Random _random = new Random();

    /// <summary>
    /// 生成count个随机姓名
    /// </summary>
    /// <param name="male">true男性名字，false女性名字</param>
    /// <param name="count">个数</param>
    public static List<string> GetNames(bool male, int count)
    {
        string chars = male ? _maleChars : _femaleChars;
        // A negative count throws here because a list capacity can't be negative, while zero gives
        // an empty list.
        List<string> names = new List<string>(count);
        for (int i = 0; i < count; i++)
        {
            // On average half the names get a second given character. With a two-character surname
            // a name runs from three to four characters, otherwise from two to three. Duplicates
            // are not removed.
            string name = _surnames[_random.Next(_surnames.Length)] + chars[_random.Next(chars.Length)];
            if (_random.Next(2) == 1)
            {
                name += chars[_random.Next(chars.Length)];
            }
            names.Add(name);
        }
        return names;
    }
}
