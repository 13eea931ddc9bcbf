/*
 * Stand-in for the Unity editor's dialog (UnityEditor.EditorUtility): prints the message and reads
 * y or n from standard input; no answer is no.
 */
using System;

namespace UnityEditor
{
    public static class EditorUtility
    {
        public static bool DisplayDialog(string title, string message, string ok, string cancel)
        {
            Console.WriteLine(title + ": " + message + " [y = " + ok + ", n = " + cancel + "]");
            var answer = Console.ReadLine();
            return answer != null && answer.Trim().ToLower() == "y";
        }
    }
}
