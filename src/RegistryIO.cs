/*
 * Saves and restores display settings (text font, text color, background color and opacity) as
 * string values under the program's key in the current user's registry hive, with the font and
 * each color in their own subkey. Each setter opens the key for writing, creates it if absent,
 * writes every value as text and closes it. Each getter reads the text back and rebuilds the typed
 * value. A getter returns a sentinel (-1, null or Color.Transparent) instead of throwing when the
 * key is absent or a value cannot be parsed.
 */
using System;
using Microsoft.Win32;
using System.Drawing;


namespace DiskSpace
{
    /// <summary>
    /// All members are static, so the instance built by the empty constructor holds no state.
    /// </summary>
    public class RegistryIO
    {
        
        public RegistryIO()
        {
 
        }


        public static void setForeFont(Font font)
        {
            // The key is opened writable because SetValue below needs write access; on a first run
            // it does not exist yet and CreateSubKey makes it.
            RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Pririrel\\DiskSpace\\ForeFont", true);
            if (rk == null) rk = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Pririrel\\DiskSpace\\ForeFont");
            rk.SetValue("Name", font.Name);
            // Booleans are stored as the literal strings "True"/"False", which getForeFont
            // compares exactly; for example a bold 9.75-point Arial is stored as Name "Arial",
            // Bold "True", Size "9.75".
            rk.SetValue("Bold", (font.Bold == true ? "True" : "False"));
            rk.SetValue("Italic", (font.Italic == true ? "True" : "False"));
            // Size is written with the current culture's number format, and getForeFont parses it
            // with that same culture.
            rk.SetValue("Size", font.Size.ToString());
            rk.SetValue("Strikeout", (font.Strikeout == true ? "True" : "False"));
            rk.SetValue("Underline", (font.Underline == true ? "True" : "False"));
            rk.Close();
        }

        public static void setForeColor(Color color)
        {
            RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Pririrel\\DiskSpace\\ForeColor", true);
            if (rk == null) rk = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Pririrel\\DiskSpace\\ForeColor");
            // Alpha is not stored, so a color saved here comes back fully opaque from
            // getForeColor.
            rk.SetValue("R", color.R.ToString());
            rk.SetValue("G", color.G.ToString());
            rk.SetValue("B", color.B.ToString());
            rk.Close();
        }

        public static void setBackColor(Color color)
        {
            RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Pririrel\\DiskSpace\\BackColor", true);
            if (rk == null) rk = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Pririrel\\DiskSpace\\BackColor");
            rk.SetValue("R", color.R.ToString());
            rk.SetValue("G", color.G.ToString());
            rk.SetValue("B", color.B.ToString());
            rk.Close();
        }

        public static void setOpacity(double opacity)
        {
            // Opacity lives directly in the base key rather than in a subkey like the font and
            // colors.
            RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Pririrel\\DiskSpace", true);
            if (rk == null) rk = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Pririrel\\DiskSpace");
            rk.SetValue("Opacity", opacity.ToString());
            rk.Close();
        }

        public static double getOpacity()
        {
            RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Pririrel\\DiskSpace");
            // -1 signals "no saved opacity", whether the key is missing, the value is missing or
            // the text is not a number.
            if (rk == null) return -1;
            string s = (string)rk.GetValue("Opacity");
            // The key is closed before parsing so none of the early returns below leave it open.
            rk.Close();
            if (s == null) return -1;
            double opacity;
            try
            {
                opacity = Convert.ToDouble(s);
            }
            catch (Exception)
            {   
                return -1;
            }
            return opacity;
        }



        public static Font getForeFont()
        {
            RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Pririrel\\DiskSpace\\ForeFont");
            if (rk == null) return null;
            string fname = (string)rk.GetValue("Name");
            string b = (string)rk.GetValue("Bold");
            string i = (string)rk.GetValue("Italic");
            string s = (string)rk.GetValue("Size");
            string st = (string)rk.GetValue("Strikeout");
            string u = (string)rk.GetValue("Underline");
            rk.Close();
            // All six values must be present; a partly written font key is treated the same as a
            // missing one.
            if (fname == null || b == null || i == null || s == null || st == null || u == null) return null;
            // Any text other than exactly "True", including "true", reads as false.
            bool fb = (b == "True" ? true : false);
            bool fi = (i == "True" ? true : false);
            bool fst = (st == "True" ? true : false);
            bool fu = (u == "True" ? true : false);
            float fs;
            try
            {
                fs = (float)Convert.ToDouble(s);
            }
            catch (Exception)
            {
                return null;
            }
            // The four flags are OR-ed onto Regular, so Bold plus Underline gives FontStyle.Bold |
            // FontStyle.Underline.
            FontStyle fstyle = FontStyle.Regular;
            if (fb) fstyle |= FontStyle.Bold;
            if (fi) fstyle |= FontStyle.Italic;
            if (fst) fstyle |= FontStyle.Strikeout;
            if (fu) fstyle |= FontStyle.Underline;
            return new Font(fname, fs, fstyle);
        }

        public static Color getForeColor()
        {
            RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Pririrel\\DiskSpace\\ForeColor");
            // Color.Transparent doubles as the "not saved" result, so a caller cannot tell it
            // apart from a genuinely stored transparent color.
            if (rk == null) return Color.Transparent;
            string rs = (string)rk.GetValue("R");
            string gs = (string)rk.GetValue("G");
            string bs = (string)rk.GetValue("B");
            rk.Close();
            int r, g, b;
            try
            {
                // Convert.ToInt32 turns a null string into 0, so one missing component reads as 0
                // rather than making the method return Transparent.
                r = Convert.ToInt32(rs);
                g = Convert.ToInt32(gs);
                b = Convert.ToInt32(bs);
            }
            catch (Exception)
            {
                return Color.Transparent;
            }
            // The three-argument FromArgb sets alpha to 255; saved (30, 144, 255) returns as that
            // color, fully opaque.
            return Color.FromArgb(r, g, b);
        }

        public static Color getBackColor()
        {
            RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Pririrel\\DiskSpace\\BackColor");
            // Same layout and rules as getForeColor, read from the BackColor subkey.
            if (rk == null) return Color.Transparent;
            string rs = (string)rk.GetValue("R");
            string gs = (string)rk.GetValue("G");
            string bs = (string)rk.GetValue("B");
            rk.Close();
            int r, g, b;
            try
            {
                r = Convert.ToInt32(rs);
                g = Convert.ToInt32(gs);
                b = Convert.ToInt32(bs);
            }
            catch (Exception)
            {
                return Color.Transparent;
            }
            // The result is fully opaque, like getForeColor's.
            return Color.FromArgb(r, g, b);
        }



    }
}
