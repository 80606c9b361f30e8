// Stand-in for the bootstrapper template (setup.exe) of pbiu's install folder, which pbiu copies to the publish
// folder with its configuration written in as the resource CUSTOM/RES_CONFIGURATION. The bootstrapper installs
// the components listed there and opens the application; this stand-in reads the resource from its own file
// and lists the components (type, description, file), installing nothing.
using System;
using System.IO;
using System.Text;
using System.Xml;

static class Setup
{
    static int Main()
    {
        byte[] pe = File.ReadAllBytes(typeof(Setup).Assembly.Location);
        byte[] configuration = FindResource(pe, "CUSTOM", "RES_CONFIGURATION");
        if (configuration == null)
        {
            Console.Error.WriteLine("setup (stand-in): no configuration resource.");
            return 1;
        }
        XmlDocument document = new XmlDocument();
        document.LoadXml(Encoding.UTF8.GetString(configuration).TrimStart('\uFEFF'));
        XmlElement settings = (XmlElement)document.DocumentElement.SelectSingleNode("configuration");
        Console.WriteLine(settings.GetAttribute("dialog_caption"));
        foreach (XmlElement component in settings.SelectNodes("components/component"))
            Console.WriteLine(component.GetAttribute("type") + ": " + component.GetAttribute("description") + ": " + component.GetAttribute("file"));
        return 0;
    }

    // The data of the first language of a named resource of a named type
    static byte[] FindResource(byte[] pe, string type, string name)
    {
        int header = BitConverter.ToInt32(pe, 0x3C);
        int optional = header + 24;
        int rva = BitConverter.ToInt32(pe, optional + (BitConverter.ToUInt16(pe, optional) == 0x20B ? 112 : 96) + 16);
        int sections = optional + BitConverter.ToUInt16(pe, header + 20);
        for (int i = 0; i < BitConverter.ToUInt16(pe, header + 6); i++)
        {
            int va = BitConverter.ToInt32(pe, sections + i * 40 + 12);
            int size = BitConverter.ToInt32(pe, sections + i * 40 + 8);
            if (rva == 0 || rva < va || rva >= va + size)
                continue;
            int root = BitConverter.ToInt32(pe, sections + i * 40 + 20) + rva - va;
            int entry = Entry(pe, root, root, type);
            entry = entry == -1 ? -1 : Entry(pe, root, root + (entry & 0x7FFFFFFF), name);
            entry = entry == -1 ? -1 : Entry(pe, root, root + (entry & 0x7FFFFFFF), null);
            if (entry == -1)
                return null;
            int data = root + entry;
            byte[] result = new byte[BitConverter.ToInt32(pe, data + 4)];
            Array.Copy(pe, BitConverter.ToInt32(pe, data) - rva + root, result, 0, result.Length);
            return result;
        }
        return null;
    }

    // The offset field of the directory's entry with that name (any entry if null), or -1
    static int Entry(byte[] pe, int root, int directory, string name)
    {
        int count = BitConverter.ToUInt16(pe, directory + 12) + BitConverter.ToUInt16(pe, directory + 14);
        for (int i = 0; i < count; i++)
        {
            uint id = BitConverter.ToUInt32(pe, directory + 16 + i * 8);
            int text = root + (int)(id & 0x7FFFFFFF);
            if (name == null || ((id & 0x80000000) != 0 && name == Encoding.Unicode.GetString(pe, text + 2, BitConverter.ToUInt16(pe, text) * 2)))
                return BitConverter.ToInt32(pe, directory + 16 + i * 8 + 4);
        }
        return -1;
    }
}
