using System;
using Microsoft.Win32;
using Xunit;

namespace JumpToWindow.Tests
{
    /// <summary>
    /// The registry values the licence code and the hot key read: written and read back below the
    /// program's key, machine values before user values.
    /// </summary>
    public sealed class RegistrySettingsTests : IDisposable
    {
        public RegistrySettingsTests()
        {
            TestEnvironment.Init();
            // Clearing first removes leftovers from a run that was aborted before its Dispose.
            Dispose();
        }

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(AppInfo.GetRegistryKey(), false);
            Registry.LocalMachine.DeleteSubKeyTree(AppInfo.GetRegistryKey(), false);
        }

        [Fact]
        public void CaptionIsWrittenAndReadBackUnderThePrefixKey()
        {
            RegistrySettings settings = new RegistrySettings(AppInfo.GetRegistryKey(), "_x");
            Assert.Equal(string.Empty, settings.GetCaption());

            settings.SetCaption("CODE-1");

            Assert.Equal("CODE-1", settings.GetCaption());
            Assert.Equal("CODE-1", settings.GetLabel());
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(AppInfo.GetRegistryKey()))
            {
                // The value name is "version" followed by the suffix given to the constructor.
                Assert.Equal("CODE-1", key.GetValue("version_x"));
            }
        }

        [Fact]
        public void EmptyPrefixReadsDefaultsAndWritesNothing()
        {
            // With an empty key, nothing is written, and every read gives its default.
            RegistrySettings settings = new RegistrySettings(string.Empty, string.Empty);

            settings.SetCaption("CODE-2");

            Assert.Equal(string.Empty, settings.GetCaption());
            Assert.False(settings.HasValue());
            // OpenSubKey returns null when the key does not exist, so this shows nothing was
            // created.
            Assert.Null(Registry.CurrentUser.OpenSubKey(AppInfo.GetRegistryKey()));
        }

        [Fact]
        public void LabelTakesTheMachineValueAndFallsBackWhenItIsEmpty()
        {
            FallbackRegistrySettings settings = new FallbackRegistrySettings(AppInfo.GetRegistryKey(), "_user");
            settings.SetCaption("USER");
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(AppInfo.GetRegistryKey()))
            {
                // The machine value is read under "version" with no suffix.
                key.SetValue("version", "MACHINE");
                Assert.Equal("MACHINE", settings.GetLabel());

                // An empty machine value counts as missing, so the user value is used.
                key.SetValue("version", string.Empty);
                Assert.Equal("USER", settings.GetLabel());
            }
        }

        [Fact]
        public void TypedReadsConvertDwordsAndGiveTheDefaultForOtherTypes()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AppInfo.GetRegistryKey()))
            {
                key.SetValue("flag", 1, RegistryValueKind.DWord);
                key.SetValue("off", 0, RegistryValueKind.DWord);
                key.SetValue("text", "5", RegistryValueKind.String);
            }

            using (RegistryValueReader reader = new RegistryValueReader())
            {
                Assert.True(reader.GetBoolOrDefault("flag", false));
                Assert.False(reader.GetBoolOrDefault("off", true));
                // A string value is not a DWord, so the default comes back even though the text is
                // numeric.
                Assert.True(reader.GetBoolOrDefault("text", true));
                Assert.Equal(7, reader.GetIntOrDefault("text", 7));
                // A DWord read as a string also gives the default.
                Assert.Equal("x", reader.GetStringOrDefault("flag", "x"));
                Assert.Equal("d", reader.GetStringOrDefault("missing", "d"));
            }
        }
    }
}
