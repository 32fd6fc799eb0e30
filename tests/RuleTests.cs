using System.Collections;
using UnityEngine;
using Xunit;

public class RuleTests
{
    [Fact]
    public void LanguageValuesAreStoredUnderTheTagListInOrder()
    {
        LanguageLoader.LoadTagArray();
        LanguageLoader.XmlParsingComplete(new ArrayList { "xml", "a", "b" }, new ArrayList { "", "Sound", "Enable sound" });
        Assert.Equal("Sound", LanguageLoader.get_translation_by_key("sound_option"));
        Assert.Equal("Enable sound", LanguageLoader.get_translation_by_key("enable_sound"));
    }
}
