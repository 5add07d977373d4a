public class DemoLike
{
    public string DIST_ID;
}
