public class ProjectCollection
{
}
