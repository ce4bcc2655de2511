public class VFXRepository
{
}
