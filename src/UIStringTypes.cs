/*
 * Groups three nested enums, MsgType, PubType and PushType, under a static class that has no other
 * members, so callers reach them as UIStringTypes.MsgType and so on.
 */
using UnityEngine;

public static class UIStringTypes
{
    /// <summary>
    /// None is 0 and each MSG_n has the value n; the values 69 to 99 and 104 to 130 are left
    /// unused.
    /// </summary>
    public enum MsgType
    {
        None,
        MSG_1,
        MSG_2,
        MSG_3,
        MSG_4,
        MSG_5,
        MSG_6,
        MSG_7,
        MSG_8,
        MSG_9,
        MSG_10,
        MSG_11,
        MSG_12,
        MSG_13,
        MSG_14,
        MSG_15,
        MSG_16,
        MSG_17,
        MSG_18,
        MSG_19,
        MSG_20,
        MSG_21,
        MSG_22,
        MSG_23,
        MSG_24,
        MSG_25,
        MSG_26,
        MSG_27,
        MSG_28,
        MSG_29,
        MSG_30,
        MSG_31,
        MSG_32,
        MSG_33,
        MSG_34,
        MSG_35,
        MSG_36,
        MSG_37,
        MSG_38,
        MSG_39,
        MSG_40,
        MSG_41,
        MSG_42,
        MSG_43,
        MSG_44,
        MSG_45,
        MSG_46,
        MSG_47,
        MSG_48,
        MSG_49,
        MSG_50,
        MSG_51,
        MSG_52,
        MSG_53,
        MSG_54,
        MSG_55,
        MSG_56,
        MSG_57,
        MSG_58,
        MSG_59,
        MSG_60,
        MSG_61,
        MSG_62,
        MSG_63,
        MSG_64,
        MSG_65,
        MSG_66,
        MSG_67,
        MSG_68,
        /// <summary>
        /// The explicit value restarts numbering at 100, so MSG_101 to MSG_103 follow as 101 to
        /// 103.
        /// </summary>
        MSG_100 = 100,
        MSG_101,
        MSG_102,
        MSG_103,
        /// <summary>
        /// A second jump to 131; from there, sequential numbering carries MSG_200 to exactly 200.
        /// </summary>
        MSG_131 = 131,
        MSG_132,
        MSG_133,
        MSG_134,
        MSG_135,
        MSG_136,
        MSG_137,
        MSG_138,
        MSG_139,
        MSG_140,
        MSG_141,
        MSG_142,
        MSG_143,
        MSG_144,
        MSG_145,
        MSG_146,
        MSG_147,
        MSG_148,
        MSG_149,
        MSG_150,
        MSG_151,
        MSG_152,
        MSG_153,
        MSG_154,
        MSG_155,
        MSG_156,
        MSG_157,
        MSG_158,
        MSG_159,
        MSG_160,
        MSG_161,
        MSG_162,
        MSG_163,
        MSG_164,
        MSG_165,
        MSG_166,
        MSG_167,
        MSG_168,
        MSG_169,
        MSG_170,
        MSG_171,
        MSG_172,
        MSG_173,
        MSG_174,
        MSG_175,
        MSG_176,
        MSG_177,
        MSG_178,
        MSG_179,
        MSG_180,
        MSG_181,
        MSG_182,
        MSG_183,
        MSG_184,
        MSG_185,
        MSG_186,
        MSG_187,
        MSG_188,
        MSG_189,
        MSG_190,
        MSG_191,
        MSG_192,
        MSG_193,
        MSG_194,
        MSG_195,
        MSG_196,
        MSG_197,
        MSG_198,
        MSG_199,
        MSG_200
    }
    /// <summary>
    /// None is 0, and the four named kinds take the values 1 through 4 in declared order.
    /// </summary>
    public enum PubType
    {
        None,
        LevelUp,
        Attendance,
        HowToGet,
        Wow,
    }

    /// <summary>
    /// None is 0, and the six kinds run from 1 through 6 in declared order, so reordering them
    /// changes their numbers.
    /// </summary>
    public enum PushType
    {
        None,
        CropHarvest,//农作物收获
        VisitFriends,//访问好友
        GameUpdated,//游戏有更新
        AddFriend,//添加朋友
        GetGift,//领取礼物
        GetHelp,//请求协助
    }
}
