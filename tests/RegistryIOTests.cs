/*
 * Runs RegistryIO against the current user's registry. Each test starts from an empty application
 * key. Round-trip tests write through a setter, check that the key reached Mono's on-disk store,
 * and read the value back. The other tests plant missing or malformed values to pin down what each
 * getter falls back to.
 */
using System;
using System.Drawing;
using System.IO;
using DiskSpace;
using Microsoft.Win32;
using Xunit;

namespace DiskSpace.Tests
{
    // One class, so that no two tests touch the same key at once.
    public class RegistryIOTests
    {
        const string AppKey = "Software\\Pririrel\\DiskSpace";

        /// <summary>
        /// xUnit builds a new instance for every test, so this deletes the whole key tree before
        /// each one; false means an absent key is not an error.
        /// </summary>
        public RegistryIOTests()
        {
            Registry.CurrentUser.DeleteSubKeyTree(AppKey, false);
        }

        /// <summary>
        /// Opens or creates the key writable and closes it on dispose, so the planted string
        /// replaces whatever the setter stored under that name.
        /// </summary>
        static void Write(string key, string name, string value)
        {
            using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(key))
                rk.SetValue(name, value);
        }

        // Mono writes a key's values to its values.xml when the key is closed.
        static bool OnDisk(string key)
        {
            // For example, "Software\\Pririrel\\DiskSpace\\ForeFont" maps to
            // ".mono/registry/CurrentUser/software/pririrel/diskspace/forefont".
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
                ".mono/registry/CurrentUser", key.ToLowerInvariant().Replace('\\', '/'));
            return File.Exists(Path.Combine(dir, "values.xml"));
        }

        [Fact]
        public void ForeFontRoundTripsWithCombinedStyle()
        {
            FontStyle style = FontStyle.Bold | FontStyle.Italic | FontStyle.Strikeout;
            RegistryIO.setForeFont(new Font("DejaVu Serif", 13.5f, style));
            Assert.True(OnDisk(AppKey + "\\ForeFont"));
            Font font = RegistryIO.getForeFont();
            Assert.NotNull(font);
            Assert.Equal("DejaVu Serif", font.Name);
            Assert.Equal(13.5f, font.Size);
            Assert.Equal(style, font.Style);
        }

        [Fact]
        public void ForeFontIsNullWhenIncompleteOrUnparsableAndOnlyTrueSetsAFlag()
        {
            const string FontKey = AppKey + "\\ForeFont";
            Assert.Null(RegistryIO.getForeFont());

            RegistryIO.setForeFont(new Font("DejaVu Sans", 12f));
            // Only the Italic value is removed and the others stay in place, so a single missing
            // value is enough to make the getter return null.
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(FontKey, true))
                rk.DeleteValue("Italic");
            Assert.Null(RegistryIO.getForeFont());

            RegistryIO.setForeFont(new Font("DejaVu Sans", 12f));
            Write(FontKey, "Size", "large");
            Assert.Null(RegistryIO.getForeFont());

            RegistryIO.setForeFont(new Font("DejaVu Sans", 12f, FontStyle.Underline));
            // Planting "true" in Bold leaves the style at Underline, so the getter does not take
            // this string as setting the flag.
            Write(FontKey, "Bold", "true");
            Assert.Equal(FontStyle.Underline, RegistryIO.getForeFont().Style);
        }

        [Fact]
        public void ForeColorRoundTrips()
        {
            RegistryIO.setForeColor(Color.FromArgb(10, 20, 30));
            Assert.True(OnDisk(AppKey + "\\ForeColor"));
            Assert.Equal(Color.FromArgb(10, 20, 30), RegistryIO.getForeColor());
        }

        [Fact]
        public void BackColorRoundTrips()
        {
            RegistryIO.setBackColor(Color.FromArgb(255, 255, 224));
            Assert.True(OnDisk(AppKey + "\\BackColor"));
            Assert.Equal(Color.FromArgb(255, 255, 224), RegistryIO.getBackColor());
        }

        [Fact]
        public void OpacityRoundTrips()
        {
            RegistryIO.setOpacity(0.85);
            // The check is on the application key itself, because opacity is a value there rather
            // than its own subkey.
            Assert.True(OnDisk(AppKey));
            Assert.Equal(0.85, RegistryIO.getOpacity());
        }

        [Fact]
        public void ColorsReadAsTransparentWhenMissingOrNotNumbers()
        {
            Assert.Equal(Color.Transparent, RegistryIO.getForeColor());
            Assert.Equal(Color.Transparent, RegistryIO.getBackColor());

            RegistryIO.setForeColor(Color.Navy);
            RegistryIO.setBackColor(Color.Navy);
            // One non-numeric channel makes the whole colour read as Transparent instead of
            // keeping the other channels.
            Write(AppKey + "\\ForeColor", "G", "green");
            Write(AppKey + "\\BackColor", "B", "blue");
            Assert.Equal(Color.Transparent, RegistryIO.getForeColor());
            Assert.Equal(Color.Transparent, RegistryIO.getBackColor());
        }

        [Fact]
        public void OpacityReadsAsMinusOneWhenMissingOrNotANumber()
        {
            // The same -1 comes back for an absent value and for text that does not parse.
            Assert.Equal(-1, RegistryIO.getOpacity());

            Write(AppKey, "Opacity", "half");
            Assert.Equal(-1, RegistryIO.getOpacity());
        }
    }
}
