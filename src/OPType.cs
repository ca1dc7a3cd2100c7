//操作类型
public enum OPType
{
    /// <summary>
    /// No values are set, so members number in order: getItem 0, putItem 1, heidOrShowOp 2.
    /// </summary>
    getItem,
    putItem,
    heidOrShowOp
}
