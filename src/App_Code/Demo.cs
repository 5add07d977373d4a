public class Demo
{
    public string DIST_ID;
}
