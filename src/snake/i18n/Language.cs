/*
 * Languages explicitly numbered 0 through 9; ENGLISH 0 is the value of a default-initialized
 * Language.
 */
namespace snake.i18n {
    public enum Language {
        ENGLISH=0,
        Spanish=1,
        ChineseSimplified=2,
        ChineseTraditional=3,
        Korean=4,
        Japanese=5,
        French=6,
        German=7,
        Russian=8,
        Italian=9,
    }
}
