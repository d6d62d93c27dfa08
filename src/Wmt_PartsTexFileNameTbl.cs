/*
 * Holds two fixed lookup tables that pair a base path with per-part texture entries, one for male
 * entries and one for female entries. Each table has four records of type
 * Wmt_PartsTexFileNameData, and each record takes a path string and a two-dimensional grid of
 * Wmt_PartsTexInfo values. Every grid has nine rows and one column, and each row pairs a texture
 * name with an opaque white Color32. The rows follow the same part order in every record of both
 * tables. A given row index therefore names the matching part in any record.
 */
using UnityEngine;

/// <summary>
/// Has no instance state or methods. Both tables are static fields, so their initializers run once,
/// before the class is first used, and every caller shares the same arrays.
/// </summary>
public class Wmt_PartsTexFileNameTbl
{
    /// <summary>
    /// Four records, with prefixes e1 to e4. The path literal "Male\\e1" is the folder name, a
    /// single backslash, then e1 at runtime, because the doubled backslash is a C# escape. Each
    /// grid is declared as [,] with one entry per row, so GetLength(0) is 9 and GetLength(1) is 1.
    /// A caller must index it as [row, 0]. Row order is face, ches, body, uarm, farm, shin, thig,
    /// hand, foot. Each name is the record's prefix plus an underscore and that suffix; for
    /// example, record 2, row 6 is "e3_thig". The fields are public and not readonly, so any code
    /// can replace the array or one of its elements. Such a change is seen by every reader. The
    /// trailing comma after the last row is legal in a C# array initializer and adds no row.
    /// </summary>
    public static Wmt_PartsTexFileNameData[] TexFileTbl_Male = new Wmt_PartsTexFileNameData[]{
        new Wmt_PartsTexFileNameData
        (
            "Male\\e1",
            new Wmt_PartsTexInfo[,]{
                { new Wmt_PartsTexInfo("e1_face",  new Color32(255,255,255,255))},
                { new Wmt_PartsTexInfo("e1_ches",  new Color32(255,255,255,255)) },
                { new Wmt_PartsTexInfo("e1_body",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("e1_uarm",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("e1_farm",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("e1_shin",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("e1_thig",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("e1_hand",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("e1_foot",  new Color32(255,255,255,255)) },
            }
        ),
        new Wmt_PartsTexFileNameData
        (
            "Male\\e2",
            new Wmt_PartsTexInfo[,]{
                { new Wmt_PartsTexInfo("e2_face",  new Color32(255,255,255,255))},
                { new Wmt_PartsTexInfo("e2_ches",  new Color32(255,255,255,255)) },
                { new Wmt_PartsTexInfo("e2_body",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("e2_uarm",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("e2_farm",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("e2_shin",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("e2_thig",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("e2_hand",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("e2_foot",  new Color32(255,255,255,255)) },
            }
        ),
        new Wmt_PartsTexFileNameData
        (
            "Male\\e3",
            new Wmt_PartsTexInfo[,]{
                { new Wmt_PartsTexInfo("e3_face",  new Color32(255,255,255,255))},
                { new Wmt_PartsTexInfo("e3_ches",  new Color32(255,255,255,255)) },
                { new Wmt_PartsTexInfo("e3_body",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("e3_uarm",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("e3_farm",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("e3_shin",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("e3_thig",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("e3_hand",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("e3_foot",  new Color32(255,255,255,255)) },
            }
        ),
        new Wmt_PartsTexFileNameData
        (
            "Male\\e4",
            new Wmt_PartsTexInfo[,]{
                { new Wmt_PartsTexInfo("e4_face",  new Color32(255,255,255,255))},
                { new Wmt_PartsTexInfo("e4_ches",  new Color32(255,255,255,255)) },
                { new Wmt_PartsTexInfo("e4_body",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("e4_uarm",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("e4_farm",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("e4_shin",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("e4_thig",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("e4_hand",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("e4_foot",  new Color32(255,255,255,255)) },
            }
        )};

    /// <summary>
    /// Mirrors the male table with four records, prefixes ew1 to ew4, under a "Female" folder. The
    /// grid shape is the same, [9,1], and the part order is the same. Two suffixes are spelled
    /// differently from the male table: row 1 is "chest" here and "ches" there, and row 6 is
    /// "thigh" here and "thig" there. So a name built from one table's suffix will not match the
    /// other table. Only the row position lines the same part up across both tables. Every colour
    /// is Color32(255,255,255,255). Color32 stores each channel as a byte, so all four channels are
    /// at their maximum: full white with full alpha.
    /// </summary>
    public static Wmt_PartsTexFileNameData[] TexFileTbl_Female = new Wmt_PartsTexFileNameData[]{
        new Wmt_PartsTexFileNameData
        (
            "Female\\ew1",
            new Wmt_PartsTexInfo[,]{
                { new Wmt_PartsTexInfo("ew1_face",  new Color32(255,255,255,255))},
                { new Wmt_PartsTexInfo("ew1_chest",  new Color32(255,255,255,255)) },
                { new Wmt_PartsTexInfo("ew1_body",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("ew1_uarm",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("ew1_farm",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("ew1_shin",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("ew1_thigh",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("ew1_hand",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("ew1_foot",  new Color32(255,255,255,255)) },
            }
        ),
        new Wmt_PartsTexFileNameData
        (
            "Female\\ew2",
            new Wmt_PartsTexInfo[,]{
                { new Wmt_PartsTexInfo("ew2_face",  new Color32(255,255,255,255))},
                { new Wmt_PartsTexInfo("ew2_chest",  new Color32(255,255,255,255)) },
                { new Wmt_PartsTexInfo("ew2_body",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("ew2_uarm",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("ew2_farm",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("ew2_shin",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("ew2_thigh",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("ew2_hand",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("ew2_foot",  new Color32(255,255,255,255)) },
            }
        ),
        new Wmt_PartsTexFileNameData
        (
            "Female\\ew3",
            new Wmt_PartsTexInfo[,]{
                { new Wmt_PartsTexInfo("ew3_face",  new Color32(255,255,255,255))},
                { new Wmt_PartsTexInfo("ew3_chest",  new Color32(255,255,255,255)) },
                { new Wmt_PartsTexInfo("ew3_body",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("ew3_uarm",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("ew3_farm",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("ew3_shin",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("ew3_thigh",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("ew3_hand",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("ew3_foot",  new Color32(255,255,255,255)) },
            }
        ),
        new Wmt_PartsTexFileNameData
        (
            "Female\\ew4",
            new Wmt_PartsTexInfo[,]{
                { new Wmt_PartsTexInfo("ew4_face",  new Color32(255,255,255,255))},
                { new Wmt_PartsTexInfo("ew4_chest",  new Color32(255,255,255,255)) },
                { new Wmt_PartsTexInfo("ew4_body",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("ew4_uarm",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("ew4_farm",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("ew4_shin",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("ew4_thigh",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("ew4_hand",  new Color32(255,255,255,255)) } ,
                { new Wmt_PartsTexInfo("ew4_foot",  new Color32(255,255,255,255)) },
            }
        )};
}
