namespace ObviDor.Data
{
    /// <summary>
    /// 版本接口
    /// </summary>
    public class VersionInter
    {
    }
}
