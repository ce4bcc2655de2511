/*
 * Battle mode kinds, explicitly numbered 0 through 8 with no gaps, starting with PvELevel.
 */
namespace snake.gameconfig {
    public enum BattleModeType {
        PvELevel=0,
        Tower3v3=1,
        Tower2v2=2,
        EssenceMine1V1=3,
        EssenceMine2V2=4,
        EssenceMine3V3=5,
        Coop=6,
        Lives1v1 = 7,
        Lives2v2 = 8
    }
}
