namespace Lanmerio.Common.Networking
{
    /// <summary>
    /// Backend environment. The developer menu lists the names in declaration order and uses the
    /// value as the picker index. Production comes first, so it is also the default value.
    /// The second group is the member set the token service switches on.
    /// </summary>
    public enum Environment
    {
        Production,
        DevOps,
        Dev,
        Test,
        Stage_1,
        Stage_2,
        Stage_3,
        Stage_4,
        Stage_5,
        Stage_6,
        Stage_7,
        Stage_8,
        Stage_9,
        Stage_10,
        Stage_11,
        Stage_12,
        Stage_13,
        Stage_14,
        Stage_15,
        DevMirror,
        Stage,
        Prod,
        ProdMirrorEu1,
        ProdMirrorEu2,
        ProdMirrorEu3,
        ProdMirrorEu4,
        ProdMirrorRu1,
        ProdMirrorRu2,
        ProdMirrorRu3,
        ProdMirrorRu4,
        ProdMirrorRu5,
        ProdMirrorRu6,
        ProdMirrorRu7,
        ProdMirrorNotifyRu1
    }
}
