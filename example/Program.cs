/*
 * Saves a look through RegistryIO when exactly six arguments are given, then reads the four stored
 * values back and prints them, so a run with arguments also shows what was saved.
 */
using System;
using System.Drawing;
using DiskSpace;

namespace Example
{
    class Program
    {
        // Usage: FONT SIZE STYLE FORECOLOR BACKCOLOR OPACITY saves a look; no arguments only reads it.
        static void Main(string[] args)
        {
            if (args.Length == 6)
            {
                // Enum.Parse accepts comma-separated names, so "Bold, Italic" yields the combined
                // flags; an unknown name throws before anything is saved.
                FontStyle style = (FontStyle)Enum.Parse(typeof(FontStyle), args[2]);
                RegistryIO.setForeFont(new Font(args[0], (float)Convert.ToDouble(args[1]), style));
                // FromHtml takes "#RRGGBB" text or a known colour name such as "Navy".
                RegistryIO.setForeColor(ColorTranslator.FromHtml(args[3]));
                RegistryIO.setBackColor(ColorTranslator.FromHtml(args[4]));
                RegistryIO.setOpacity(Convert.ToDouble(args[5]));
            }

            Font font = RegistryIO.getForeFont();
            Console.WriteLine(font == null ? "Fore font: none saved" : "Fore font: " + font.Name + " " + font.Size + " " + font.Style);
            Console.WriteLine("Fore colour: " + RegistryIO.getForeColor());
            Console.WriteLine("Back colour: " + RegistryIO.getBackColor());
            Console.WriteLine("Opacity: " + RegistryIO.getOpacity());
        }
    }
}
