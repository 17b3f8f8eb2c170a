/*
 * Tests for Setting: the catalogue from GetAllExisting, the type and type-detail strings,
 * validation messages, copying, and equality by name. The helper Check builds a configured setting
 * and turns the result of Validate into null on success or the exception's message on failure, so
 * most tests compare message text directly. Type details are expected as "values#labels" with each
 * half separated by '|', and as an empty string for text settings.
 */
namespace Api.Tests
{
    using System;
    using Xunit;

    public class SettingTests
    {
        private static string Check(string name, string value)
        {
            // IsConfigured must be true, or Validate would not check the value at all.
            var setting = new Setting { Name = name, IsConfigured = true, Value = value };
            try
            {
                setting.Validate();
                return null;
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        [Fact]
        public void CatalogueListsEveryUnconfiguredSetting()
        {
            var all = Setting.GetAllExisting();

            // The count fixes the size of the catalogue, so adding or removing an entry means
            // changing this number.
            Assert.Equal(74, all.Count);
            // Each dictionary key must equal its setting's Name, so a lookup by name returns the
            // matching entry.
            Assert.All(all, pair => Assert.Equal(pair.Key, pair.Value.Name));
            Assert.All(all.Values, s => Assert.False(s.IsConfigured));
            // Catalogue entries start with an empty string value, not null.
            Assert.All(all.Values, s => Assert.Equal("", s.Value));
        }

        [Fact]
        public void DescribesAChoiceSettingWithLabels()
        {
            var setting = new Setting { Name = Setting.SettingRemoteappclientMode };

            Assert.Equal(SettingType.Choice, setting.GetSettingType());
            // Allowed values come before '#' and display labels after it, matched by position, so
            // "seamless" is shown as "Seamless".
            Assert.Equal("remoteapp|rdp|seamless#RemoteApp|RDP|Seamless", setting.GetSettingTypeDetails());
        }

        [Fact]
        public void ValidatesAValueWithAReadableMessage()
        {
            Assert.Null(Check(Setting.SettingRemoteappclientMode, "seamless"));
            // "vnc" is none of remoteapp, rdp or seamless, so Validate throws the choice message.
            Assert.Equal("Please choose one of the allowed values.", Check(Setting.SettingRemoteappclientMode, "vnc"));
        }

        [Fact]
        public void CopiesAndComparesByName()
        {
            var original = new Setting { Name = Setting.SettingRemoteappclientPort, IsConfigured = true, Value = "3389" };
            var copy = new Setting(original);

            Assert.Equal(Setting.SettingRemoteappclientPort, copy.Name);
            Assert.True(copy.IsConfigured);
            Assert.Equal("3389", copy.Value);
            var unconfigured = new Setting { Name = Setting.SettingRemoteappclientPort };
            // Equality and hash code depend on Name alone: a configured copy holding 3389 equals
            // an unconfigured one, yet a plain string with the same text does not.
            Assert.True(original.Equals(unconfigured));
            Assert.Equal(original.GetHashCode(), unconfigured.GetHashCode());
            Assert.False(original.Equals(new Setting { Name = Setting.SettingRemoteappclientUser }));
            Assert.False(original.Equals("remoteappclient-port"));
        }

        [Fact]
        public void EverySettingHasATypeAndEachChoiceALabelPerValue()
        {
            foreach (var setting in Setting.GetAllExisting().Values)
            {
                string details = setting.GetSettingTypeDetails();
                if (setting.GetSettingType() == SettingType.Text)
                {
                    Assert.Equal("", details);
                    continue;
                }
                // Exactly two parts are required, so neither values nor labels may contain '#',
                // and both sides must hold the same number of '|' entries.
                string[] parts = details.Split('#');
                Assert.Equal(2, parts.Length);
                string[] labels = parts[1].Split('|');
                // The setting's name is the failure message, which shows which entry broke the
                // rule.
                Assert.True(parts[0].Split('|').Length == labels.Length, setting.Name);
                Assert.All(labels, label => Assert.False(string.IsNullOrWhiteSpace(label), setting.Name));
            }
        }

        [Fact]
        public void ChoiceIsExactAndCaseSensitive()
        {
            // Matching is exact: no case folding and no trimming, and an empty string is not a
            // choice.
            Assert.Null(Check(Setting.SettingAppcontrolSecurityBlockmstsc, "yes"));
            Assert.NotNull(Check(Setting.SettingAppcontrolSecurityBlockmstsc, "Yes"));
            Assert.NotNull(Check(Setting.SettingAppcontrolSecurityBlockmstsc, " yes"));
            Assert.NotNull(Check(Setting.SettingAppcontrolSecurityBlockmstsc, ""));
        }

        [Fact]
        public void HexColourNeedsLowerPrefixAndSixHexDigits()
        {
            string message = "The colour must be 0x followed by six hexadecimal digits, such as 0x1A2B3C.";
            // Only the "0x" prefix is case-sensitive, since mixed-case digits pass; the failures
            // are a missing prefix, three digits, "0X", and the non-hex 'G'.
            Assert.Null(Check(Setting.SettingFloatingpanelBkgcolor, "0x1a2B3c"));
            Assert.Equal(message, Check(Setting.SettingFloatingpanelBkgcolor, "1A2B3C"));
            Assert.Equal(message, Check(Setting.SettingFloatingpanelTextcolor, "0xFFF"));
            Assert.Equal(message, Check(Setting.SettingAppcontrolSecurityAdmintoolcolor, "0X1A2B3C"));
            Assert.Equal(message, Check(Setting.SettingFloatingpanelBkgcolor, "0x1A2B3G"));
        }

        [Fact]
        public void IntegerMustParseAndNotBeNegative()
        {
            // Zero is accepted; only negatives are refused.
            Assert.Null(Check(Setting.SettingRemoteappclientPort, "0"));
            Assert.Equal("Invalid number: a whole number is expected.", Check(Setting.SettingRemoteappclientWidth, "12px"));
            Assert.Equal("The number must not be negative.", Check(Setting.SettingRemoteappclientHeight, "-1"));
            // The hex form fails the whole-number parse, and the message's prefix names the kind
            // of number for that setting.
            Assert.Equal("Invalid colour reference: a whole number is expected.", Check(Setting.SettingAppcontrolSecurityBackgroundcolor, "0xFFFFFF"));
        }

        [Fact]
        public void UnconfiguredSettingIsNeverChecked()
        {
            // The test passes if nothing throws: an unconfigured setting is not checked, even with
            // "-1" or an unknown name.
            new Setting { Name = Setting.SettingRemoteappclientPort, Value = "-1" }.Validate();
            new Setting { Name = "no-such-setting" }.Validate();
        }

        [Fact]
        public void UnknownNameThrows()
        {
            var unknown = new Setting { Name = "no-such-setting" };

            // Assert.Throws requires exactly System.Exception, not a subclass.
            Assert.Equal("Unknown setting.", Assert.Throws<Exception>(() => unknown.GetSettingType()).Message);
            Assert.Equal("Unknown setting.", Assert.Throws<Exception>(() => unknown.GetSettingTypeDetails()).Message);
            Assert.Equal("Unknown setting.", Check("no-such-setting", "x"));
        }
    }
}
