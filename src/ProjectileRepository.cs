public class ProjectileRepository
{
}
