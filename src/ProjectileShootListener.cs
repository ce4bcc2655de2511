public class ProjectileShootListener
{
}
