public class HeroViewRepository
{
}
