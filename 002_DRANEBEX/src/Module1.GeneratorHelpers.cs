using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DRANEBEX.AI;

/// <summary>
/// What the code generators (Module1.TreeSaveAndCCode.cs, Module1.GameFunctionC.cs,
/// Module1.PythonCode.cs, Module1.SaveAndCompile.cs) call but none of them declares: CreateTree,
/// RunProcess, VariableDeclaration, CollectNodes and InitialValueString.
/// </summary>
internal unsafe partial class Module1
{
    /// <summary>
    /// Rebuilds the statement list of the current game from the tree: depth first, top-level
    /// statements at level 1, as TraverseChildren walks it.
    /// </summary>
    internal static void CollectNodes(AI_Fun* b, TreeNode tree)
    {
        AI_Manager.AI.Nodes.Clear();
        TraverseChildren(b, tree, 0, 0);
    }

    /// <summary>
    /// The reverse of CollectNodes: hangs the nodes of a depth-first list under parent, each one
    /// below the last node of the level above it. Each tree node carries its SM_Node as Tag.
    /// </summary>
    internal static bool CreateTree(AI_Fun* b, TreeNode parent, List<SM_Node> Nodes)
    {
        if (parent == null || Nodes == null)
        {
            return false;
        }
        List<TreeNode> stack = new List<TreeNode>();
        stack.Add(parent);
        foreach (SM_Node node in Nodes)
        {
            int level = Math.Max(1, Math.Min(node.Level, stack.Count));
            TreeNode tn = new TreeNode(node.Name);
            tn.Name = node.Name;
            tn.Tag = node;
            stack[level - 1].Nodes.Add(tn);
            stack.RemoveRange(level, stack.Count - level);
            stack.Add(tn);
        }
        return true;
    }

    /// <summary>
    /// One C declaration for a variable, e.g. "int Duration = 0;". Null for a type that has no C
    /// name.
    /// </summary>
    internal static string VariableDeclaration(AI_Fun* b, VariableDesp v)
    {
        string type = CTypeName(b, (int)v.VarType);
        if (type == null)
        {
            return null;
        }
        string t = type + v.Name;
        if (v.ArraryLength > 0)
        {
            t += "[" + v.ArraryLength + "]";
        }
        return t + " = " + AI_Manager.GetInitialValueString(v.InitialValue, (int)v.VarType, v.ArraryLength) + ";";
    }

    /// <summary>
    /// The initial value as C text: booleans as 0/1, arrays in braces, strings in quotes, and 0
    /// when nothing is given.
    /// </summary>
    internal static string InitialValueString(AI_Fun* b, string str, int vt, int len)
    {
        string v = (str == null) ? "" : str.Trim();
        VariableType type = (VariableType)vt;
        if (type == VariableType.String)
        {
            return v.StartsWith("\"") ? v : "\"" + v + "\"";
        }
        if (v.Length == 0)
        {
            v = "0";
        }
        else if (v.Equals("false", StringComparison.InvariantCultureIgnoreCase))
        {
            v = "0";
        }
        else if (v.Equals("true", StringComparison.InvariantCultureIgnoreCase))
        {
            v = "1";
        }
        if ((len > 0 || type == VariableType.ByteArray || type == VariableType.Int16Array) && !v.StartsWith("{"))
        {
            v = "{" + v + "}";
        }
        return v;
    }

    /// <summary>
    /// Runs a program in workDir and returns what it wrote (output, then errors); "" when it wrote
    /// nothing. Where the named Windows tool is not there (tcc.exe, pythonw.exe), the system's own
    /// (tcc, python3) runs, and backslashes in paths and arguments become the system's separator.
    /// </summary>
    internal static string RunProcess(AI_Fun* b, string exe, string args, string workDir)
    {
        bool unix = Path.DirectorySeparatorChar == '/';
        if (unix)
        {
            exe = exe.Replace('\\', '/');
            args = args.Replace('\\', '/');
            workDir = workDir.Replace('\\', '/');
        }
        if (!File.Exists(exe))
        {
            string name = Path.GetFileNameWithoutExtension(exe);
            if (name.Equals("pythonw", StringComparison.OrdinalIgnoreCase) || name.Equals("python", StringComparison.OrdinalIgnoreCase))
            {
                name = unix ? "python3" : "python";
            }
            exe = name;
        }
        ProcessStartInfo psi = new ProcessStartInfo(exe, args);
        psi.UseShellExecute = false;
        psi.CreateNoWindow = true;
        psi.RedirectStandardOutput = true;
        psi.RedirectStandardError = true;
        if (!string.IsNullOrEmpty(workDir) && Directory.Exists(workDir))
        {
            psi.WorkingDirectory = workDir;
        }
        StringBuilder output = new StringBuilder();
        StringBuilder errors = new StringBuilder();
        using (Process p = new Process())
        {
            p.StartInfo = psi;
            p.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
            p.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (errors) errors.AppendLine(e.Data); };
            p.Start();
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            if (!p.WaitForExit(60000))
            {
                try { p.Kill(); } catch (Exception) { }
                errors.AppendLine(exe + ": no answer within 60 seconds.");
            }
            p.WaitForExit();
        }
        return output.ToString() + errors.ToString();
    }
}
