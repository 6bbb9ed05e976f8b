/*
 * The game's language: CHN reads the simplified-Chinese data, CHT the traditional (_tr) data.
 */
namespace TimeForDB
{
    public enum LanguageType
    {
        CHN,
        CHT
    }
}
