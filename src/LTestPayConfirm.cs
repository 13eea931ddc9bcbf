/*
 * Editor confirmation of a large charge point.
 */
using System;
using UnityEditor;

public class LTestPayConfirm
{
    public static void Show(string message, Action<bool> result)
    {
        result(EditorUtility.DisplayDialog("测试计费", message, "确认", "取消"));
    }
}
