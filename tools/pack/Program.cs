/*
 * Builds the install tree's packed data from readable sources. The archive password comes from
 * Archive.StartMap, SetLogFile and GetMap, and with it Main writes the resource archive, the AI
 * archive, the referee archives, the help files and one MapLib folder per map source. Map configs,
 * map parameters and tasks are read from XML and saved through the archive calls, sub-folders are
 * zipped and other files copied. Blank images listed in images.txt are generated in a temporary
 * staging folder that is zipped with the resources. Any failure is printed and gives exit code 1.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using BRASAREL;
using CS.NorleFen;
using CS.NorleFen.Lib;
using CS.NorleFen.Lib.CFG;
using AppID = CS.Base.Doc.ZALDEREN_SYS.ZALDEREN_AppID;

/// <summary>
/// Packs the readable data sources of data/ into the install tree, through the program's own
/// archive calls and with the password the program computes at run time (the StartMap /
/// SetLogFile / GetMap sequence of Module1.InitPlatform). Layout and rules: data/README.md.
/// Usage: mono pack.exe [dataDir] [installRoot] [category]   (defaults: data install ZALDEREN)
/// </summary>
static class Pack
{
    /// <summary>
    /// Returns 0 on success and 1 on any exception; the three positional arguments override the
    /// data folder, the install root and the category folder under it.
    /// </summary>
    static int Main(string[] args)
    {
        string data = Path.GetFullPath(args.Length > 0 ? args[0] : "data");
        string root = Path.GetFullPath(args.Length > 1 ? args[1] : "install");
        string app = Path.Combine(root, args.Length > 2 ? args[2] : "ZALDEREN");
        try
        {
            // Bin must exist before SetLogFile points the log into it.
            Directory.CreateDirectory(Path.Combine(app, "Bin"));
            Archive.StartMap();
            Archive.SetLogFile(Path.Combine(app, "Bin", "pack.log"));
            // pw is read only after StartMap and SetLogFile and is passed to every archive written
            // below.
            string pw = Archive.GetMap();

            PackResources(data, Path.Combine(app, "Resource", "ZALDEREN.cz"), pw);
            // AI_Manager.LoadAISource unpacks <app>\Server\vrcc\dranebex.cz next to itself.
            Directory.CreateDirectory(Path.Combine(app, "Server", "vrcc"));
            // The whole data/ai folder becomes one archive; Check turns a false result into an
            // exception.
            Check(Archive.ZipFolder(Path.Combine(app, "Server", "vrcc", "dranebex.cz"), Path.Combine(data, "ai"), pw), "dranebex.cz");
            Console.WriteLine("pack: Server/vrcc/dranebex.cz");

            PackReferee(Path.Combine(data, "referee"), app, pw);

            // The help file that Help / Contents opens (CSF_Help is the application folder).
            string help = Path.Combine(data, "help");
            if (Directory.Exists(help))
            {
                Directory.CreateDirectory(Path.Combine(app, "Help"));
                foreach (string f in Directory.GetFiles(help))
                    File.Copy(f, Path.Combine(app, "Help", Path.GetFileName(f)), true);
                Console.WriteLine("pack: Help");
            }

            // StartICooL falls back to the folder "EP" + the age group's name from its third
            // character; the name depends on how the runtime names the enum alias (EPS or EP9).
            string expFolder = "EP" + AppID.U19.ToString().Substring(2);
            // Map sources are packed in name order, and each sub-folder of data/maps becomes
            // MapLib/<name> with that name as its map id.
            foreach (string dir in Directory.GetDirectories(Path.Combine(data, "maps")).OrderBy(d => d))
            {
                string id = Path.GetFileName(dir);
                PackMaps(dir, Path.Combine(app, "MapLib", id), id, pw);
                // When that name differs from EPS, the EPS sources are packed a second time under
                // it, so both folders exist.
                if (id == "EPS" && expFolder != id)
                    PackMaps(dir, Path.Combine(app, "MapLib", expFolder), expFolder, pw);
            }
            return 0;
        }
        catch (Exception e)
        {
            Console.Error.WriteLine("pack: " + e.Message);
            return 1;
        }
    }

    static void Check(bool ok, string what)
    {
        if (!ok) throw new Exception("failed: " + what);
    }

    static object LoadXml(string file, Type type)
    {
        // A null result becomes an exception naming the file and the expected type.
        object o = Archive.Load_XMLObj(file, type);
        if (o == null) throw new Exception("cannot read " + file + " as " + type.Name);
        return o;
    }

    /// <summary>
    /// One map pack: DEF.CFL.xml -> DEF.CFL, disp&lt;n&gt;.xml -> disp&lt;n&gt;.cse,
    /// task&lt;n&gt;.xml -> task&lt;n&gt;.tsk, each sub-folder -> &lt;folder&gt;.cfa (the map archive that
    /// DraneBexConfig.FileName names), any other file copied as it is.
    /// </summary>
    static void PackMaps(string src, string dst, string mapID, string pw)
    {
        // The destination is wiped first so files from an earlier run do not linger.
        if (Directory.Exists(dst)) Directory.Delete(dst, true);
        Directory.CreateDirectory(dst);
        // Archives are made before DEF.CFL is written, because each config's ARCFileLen is read
        // from the archive just built.
        foreach (string sub in Directory.GetDirectories(src))
            Check(Archive.ZipFolder(Path.Combine(dst, Path.GetFileName(sub) + ".cfa"), sub, pw), sub);
        foreach (string file in Directory.GetFiles(src))
        {
            string name = Path.GetFileName(file);
            if (name.Equals("DEF.CFL.xml", StringComparison.OrdinalIgnoreCase))
            {
                List<DraneBexConfig> cfgs = (List<DraneBexConfig>)LoadXml(file, typeof(List<DraneBexConfig>));
                foreach (DraneBexConfig cfg in cfgs)
                {
                    // Every config gets the folder's map id, whatever the XML held.
                    cfg.MapID = mapID;
                    FileInfo arc = new FileInfo(Path.Combine(dst, cfg.FileName ?? ""));
                    // ARCFileLen keeps its XML value when no archive by that name exists.
                    if (arc.Exists) cfg.ARCFileLen = arc.Length;
                }
                Check(Archive.SaveObj(cfgs, typeof(List<DraneBexConfig>), Path.Combine(dst, "DEF.CFL"), pw), file);
            }
            else if (name.StartsWith("disp") && name.EndsWith(".xml"))
            {
                // CSRS_Help.LoadMapParaEncrypt reads these with the key turned by InitString(.., 8).
                string key = Archive.GetMap();
                Archive.InitString(ref key, 8);
                object mp = LoadXml(file, typeof(MapPara));
                // disp1.xml is saved as disp1.cse, under the changed key rather than pw.
                Check(Archive.SaveObj(mp, typeof(MapPara), Path.Combine(dst, Path.ChangeExtension(name, ".cse")), key), file);
            }
            else if (name.StartsWith("task") && name.EndsWith(".xml"))
            {
                object task = LoadXml(file, typeof(DeliveryTask));
                // task1.xml is saved as task1.tsk under the main password.
                Check(Archive.SaveObj(task, typeof(DeliveryTask), Path.Combine(dst, Path.ChangeExtension(name, ".tsk")), pw), file);
            }
            else
            {
                // Any other file is copied over an existing copy.
                File.Copy(file, Path.Combine(dst, name), true);
            }
        }
        Console.WriteLine("pack: MapLib/" + mapID);
    }

    /// <summary>
    /// The referee data (data/referee/README.md): each sub-folder -> Core/AICore/ADC/&lt;folder&gt;.cz,
    /// RBDistance.xml copied to DRANEBEX/CFG/.
    /// </summary>
    static void PackReferee(string src, string app, string pw)
    {
        // With no referee folder nothing is packed and nothing is printed.
        if (!Directory.Exists(src)) return;
        string adc = Path.Combine(app, "Core", "AICore", "ADC");
        Directory.CreateDirectory(adc);
        // Each sub-folder is zipped, in name order, into its own archive in ADC.
        foreach (string sub in Directory.GetDirectories(src).OrderBy(d => d))
            Check(Archive.ZipFolder(Path.Combine(adc, Path.GetFileName(sub) + ".cz"), sub, pw), sub);
        string rbd = Path.Combine(src, "RBDistance.xml");
        if (File.Exists(rbd))
        {
            string cfg = Path.Combine(app, "DRANEBEX", "CFG");
            Directory.CreateDirectory(cfg);
            File.Copy(rbd, Path.Combine(cfg, "RBDistance.xml"), true);
        }
        Console.WriteLine("pack: Core/AICore/ADC, DRANEBEX/CFG");
    }

    /// <summary>
    /// ZALDEREN.cz: the files under data/resource (if any) plus the blank images listed in
    /// data/images.txt.
    /// </summary>
    static void PackResources(string data, string cz, string pw)
    {
        // A unique temporary folder holds the staged tree; finally deletes it even when packing
        // fails.
        string stage = Path.Combine(Path.GetTempPath(), "pack_rsc_" + Guid.NewGuid().ToString("N"));
        try
        {
            string rsc = Path.Combine(data, "resource");
            if (Directory.Exists(rsc))
                foreach (string f in Directory.GetFiles(rsc, "*", SearchOption.AllDirectories))
                {
                    // Cutting rsc and its separator off the front keeps the relative path, so
                    // data/resource/img/a.png is staged as img/a.png.
                    string t = Path.Combine(stage, f.Substring(rsc.Length + 1));
                    Directory.CreateDirectory(Path.GetDirectoryName(t));
                    File.Copy(f, t, true);
                }

            // The folder names the program builds from AppID.ToString() for the age groups.
            string[] apps = new AppID[] { AppID.FS, AppID.U12, AppID.U19, AppID.UniProg, AppID.UniProg_English }
                .Select(a => a.ToString()).Distinct().ToArray();
            string[] lans = { "EN", "CN" };
            foreach (string raw in File.ReadAllLines(Path.Combine(data, "images.txt")))
            {
                string line = raw.Trim();
                // Blank lines and lines starting with # are skipped; the rest hold a path, width,
                // height, HTML colour and an optional rgb flag.
                if (line.Length == 0 || line.StartsWith("#")) continue;
                string[] v = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                int w = int.Parse(v[1]), h = int.Parse(v[2]);
                Color c = ColorTranslator.FromHtml(v[3]);
                // Placeholders expand to every combination; with three app names, a path holding
                // both {APP} and {LAN} yields six images, and a path holding neither yields one.
                foreach (string a in v[0].Contains("{APP}") ? apps : new[] { "" })
                    foreach (string l in v[0].Contains("{LAN}") ? lans : new[] { "" })
                        Blank(Path.Combine(stage, v[0].Replace("{APP}", a).Replace("{LAN}", l).Replace('/', Path.DirectorySeparatorChar)), w, h, c, v.Length > 4 && v[4] == "rgb");
            }
            Directory.CreateDirectory(Path.GetDirectoryName(cz));
            // The archive is written only after every staged file and image exists.
            Check(Archive.ZipFolder(cz, stage, pw), cz);
            Console.WriteLine("pack: Resource/ZALDEREN.cz");
        }
        finally
        {
            if (Directory.Exists(stage)) Directory.Delete(stage, true);
        }
    }

    /// <summary>
    /// PNG targets get 32-bit ARGB and rgb-flagged files 24-bit bitmaps; all other files become
    /// 1-bit BMPs that show only c.
    /// </summary>
    static void Blank(string file, int w, int h, Color c, bool rgb = false)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        bool png = file.EndsWith(".png", StringComparison.OrdinalIgnoreCase);
        if (png || rgb)
        {
            using (Bitmap b = new Bitmap(w, h, png ? PixelFormat.Format32bppArgb : PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(b)) g.Clear(c);
                b.Save(file, png ? ImageFormat.Png : ImageFormat.Bmp);
            }
            return;
        }
        using (Bitmap b = new Bitmap(w, h, PixelFormat.Format1bppIndexed))
        {
            ColorPalette pal = b.Palette;
            // Every palette entry is set to c, so a pixel shows c whichever index it holds.
            for (int i = 0; i < pal.Entries.Length; i++) pal.Entries[i] = c;
            // Palette returns a copy, so it must be assigned back for the edited entries to reach
            // the bitmap.
            b.Palette = pal;
            b.Save(file, ImageFormat.Bmp);
        }
    }
}
