/*
 * Sends a shop purchase as Shop/buy with the goods index as query parameter i, through the
 * caller's RequestCookie, which delivers ShopBuyGoodsResponse to cb.
 */
namespace com.valritix.reqeust
{
    /// <summary>
    /// 商城请求
    /// </summary>
    public static class RequestAPI
    {
        public static void Buy(BaseScript caller, int index, RequestHelper.RequestCallback<Entity.Response.ShopBuyGoodsResponse> cb)
        {
            RequestParameter p = new RequestParameter();
            p.Add("i", index);
            caller.RequestCookie(RequestHelper.BuildRequestUrl("Shop", "buy", p), cb);
        }
    }
}
