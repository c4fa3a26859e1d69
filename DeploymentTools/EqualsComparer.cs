namespace DeploymentTools
{
    /// <summary>
    /// 判定两个对象是否相同的方法
    /// </summary>
    public delegate bool EqualsComparer<T>(T x, T y);
}
