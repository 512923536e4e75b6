namespace ObviDor.Handlers
{
    /// <summary>
    /// 更新接口
    /// </summary>
    public class UpdateInter
    {
    }
}
