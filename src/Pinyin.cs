/*
 * Serializable record for one pinyin entry that also carries four parallel groups of character
 * data, three per-platform URL strings, a version and a studied flag. Each group n repeats the
 * same eight string fields: CharacterN, the three values CharacterSplitN1 to CharacterSplitN3,
 * CharacterPinyinNoToneN, CharacterPinyinN, PhraseN and PhrasePinyinN. Every field is a string
 * with a plain getter and setter, so no value is parsed, checked or kept consistent with another.
 * PinyinDay holds a list of these records.
 */
using UnityEngine;
[System.Serializable]
public class Pinyin {
    /// <summary>
    /// Unlike Day and DictCharacter, this Id has no SimpleSQL PrimaryKey attribute, and the file
    /// does not reference SimpleSQL at all.
    /// </summary>
    private string id;

    public string Id
    {
        get { return id; }
        set { id = value; }
    }
    /// <summary>
    /// Stored as text, so a string sort places "10" before "2"; convert it to a number first when
    /// order matters.
    /// </summary>
    private string sort;

    public string Sort
    {
        get { return sort; }
        set { sort = value; }
    }
    private string text;

    public string Text
    {
        get { return text; }
        set { text = value; }
    }
    private string type;

    public string Type
    {
        get { return type; }
        set { type = value; }
    }
    /// <summary>
    /// A string, not an int; code that uses it as an index has to parse it, and nothing here checks
    /// its range.
    /// </summary>
    private string toneIndex;

    public string ToneIndex
    {
        get { return toneIndex; }
        set { toneIndex = value; }
    }
    /// <summary>
    /// Pinyin1 to Pinyin4 are four separate slots, kept apart from the CharacterPinyinN fields
    /// inside each group.
    /// </summary>
    private string pinyin1;

    public string Pinyin1
    {
        get { return pinyin1; }
        set { pinyin1 = value; }
    }
    private string pinyin2;

    public string Pinyin2
    {
        get { return pinyin2; }
        set { pinyin2 = value; }
    }
    private string pinyin3;

    public string Pinyin3
    {
        get { return pinyin3; }
        set { pinyin3 = value; }
    }
    private string pinyin4;

    public string Pinyin4
    {
        get { return pinyin4; }
        set { pinyin4 = value; }
    }
    /// <summary>
    /// Group 1 starts here, and groups 2 to 4 follow the same eight-field order; nothing requires a
    /// group to be filled completely.
    /// </summary>
    private string character1;

    public string Character1
    {
        get { return character1; }
        set { character1 = value; }
    }
    /// <summary>
    /// In CharacterSplitNM the first digit picks the group and the second the slot, so
    /// CharacterSplit23 is slot 3 of group 2.
    /// </summary>
    private string characterSplit11;

    public string CharacterSplit11
    {
        get { return characterSplit11; }
        set { characterSplit11 = value; }
    }
    private string characterSplit12;

    public string CharacterSplit12
    {
        get { return characterSplit12; }
        set { characterSplit12 = value; }
    }
    private string characterSplit13;

    public string CharacterSplit13
    {
        get { return characterSplit13; }
        set { characterSplit13 = value; }
    }
    /// <summary>
    /// Each group keeps two pinyin forms, one with NoTone in its name; nothing here derives one
    /// from the other, so both must be set.
    /// </summary>
    private string characterPinyinNoTone1;

    public string CharacterPinyinNoTone1
    {
        get { return characterPinyinNoTone1; }
        set { characterPinyinNoTone1 = value; }
    }
    private string characterPinyin1;

    public string CharacterPinyin1
    {
        get { return characterPinyin1; }
        set { characterPinyin1 = value; }
    }
    /// <summary>
    /// Phrase1 and PhrasePinyin1 pair up the same way as Character1 and CharacterPinyin1.
    /// </summary>
    private string phrase1;

    public string Phrase1
    {
        get { return phrase1; }
        set { phrase1 = value; }
    }
    private string phrasePinyin1;

    public string PhrasePinyin1
    {
        get { return phrasePinyin1; }
        set { phrasePinyin1 = value; }
    }
    /// <summary>
    /// Group 2. There is no array or index, so code that walks the four groups has to name each
    /// field, and a fifth group would mean eight new fields.
    /// </summary>
    private string character2;

    public string Character2
    {
        get { return character2; }
        set { character2 = value; }
    }
    private string characterSplit21;

    public string CharacterSplit21
    {
        get { return characterSplit21; }
        set { characterSplit21 = value; }
    }
    private string characterSplit22;

    public string CharacterSplit22
    {
        get { return characterSplit22; }
        set { characterSplit22 = value; }
    }
    private string characterSplit23;

    public string CharacterSplit23
    {
        get { return characterSplit23; }
        set { characterSplit23 = value; }
    }
    private string characterPinyinNoTone2;

    public string CharacterPinyinNoTone2
    {
        get { return characterPinyinNoTone2; }
        set { characterPinyinNoTone2 = value; }
    }
    private string characterPinyin2;

    public string CharacterPinyin2
    {
        get { return characterPinyin2; }
        set { characterPinyin2 = value; }
    }
    private string phrase2;

    public string Phrase2
    {
        get { return phrase2; }
        set { phrase2 = value; }
    }
    private string phrasePinyin2;

    public string PhrasePinyin2
    {
        get { return phrasePinyin2; }
        set { phrasePinyin2 = value; }
    }
    /// <summary>
    /// Group 3, with the same layout as groups 1 and 2.
    /// </summary>
    private string character3;

    public string Character3
    {
        get { return character3; }
        set { character3 = value; }
    }
    private string characterSplit31;

    public string CharacterSplit31
    {
        get { return characterSplit31; }
        set { characterSplit31 = value; }
    }
    private string characterSplit32;

    public string CharacterSplit32
    {
        get { return characterSplit32; }
        set { characterSplit32 = value; }
    }
    private string characterSplit33;

    public string CharacterSplit33
    {
        get { return characterSplit33; }
        set { characterSplit33 = value; }
    }
    private string characterPinyinNoTone3;

    public string CharacterPinyinNoTone3
    {
        get { return characterPinyinNoTone3; }
        set { characterPinyinNoTone3 = value; }
    }
    private string characterPinyin3;

    public string CharacterPinyin3
    {
        get { return characterPinyin3; }
        set { characterPinyin3 = value; }
    }
    private string phrase3;

    public string Phrase3
    {
        get { return phrase3; }
        set { phrase3 = value; }
    }
    private string phrasePinyin3;

    public string PhrasePinyin3
    {
        get { return phrasePinyin3; }
        set { phrasePinyin3 = value; }
    }
    /// <summary>
    /// Group 4, the last one; nothing here rejects it being empty.
    /// </summary>
    private string character4;

    public string Character4
    {
        get { return character4; }
        set { character4 = value; }
    }
    private string characterSplit41;

    public string CharacterSplit41
    {
        get { return characterSplit41; }
        set { characterSplit41 = value; }
    }
    private string characterSplit42;

    public string CharacterSplit42
    {
        get { return characterSplit42; }
        set { characterSplit42 = value; }
    }
    private string characterSplit43;

    public string CharacterSplit43
    {
        get { return characterSplit43; }
        set { characterSplit43 = value; }
    }
    private string characterPinyinNoTone4;

    public string CharacterPinyinNoTone4
    {
        get { return characterPinyinNoTone4; }
        set { characterPinyinNoTone4 = value; }
    }
    private string characterPinyin4;

    public string CharacterPinyin4
    {
        get { return characterPinyin4; }
        set { characterPinyin4 = value; }
    }
    private string phrase4;

    public string Phrase4
    {
        get { return phrase4; }
        set { phrase4 = value; }
    }
    private string phrasePinyin4;

    public string PhrasePinyin4
    {
        get { return phrasePinyin4; }
        set { phrasePinyin4 = value; }
    }
    /// <summary>
    /// Three URL strings, one per platform name; nothing in this class chooses between them.
    /// </summary>
    private string pcUrl;

    public string PcUrl
    {
        get { return pcUrl; }
        set { pcUrl = value; }
    }
    private string androidUrl;

    public string AndroidUrl
    {
        get { return androidUrl; }
        set { androidUrl = value; }
    }
    private string iosUrl;

    public string IosUrl
    {
        get { return iosUrl; }
        set { iosUrl = value; }
    }
    /// <summary>
    /// Version is text, so comparing two versions by string order is not numeric.
    /// </summary>
    private string version;

    public string Version
    {
        get { return version; }
        set { version = value; }
    }
    /// <summary>
    /// A string rather than a bool, so callers compare its text; this class enforces no set of
    /// values.
    /// </summary>
    private string isStudied;

    public string IsStudied
    {
        get { return isStudied; }
        set { isStudied = value; }
    }
}
