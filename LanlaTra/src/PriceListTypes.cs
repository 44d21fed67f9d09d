namespace LanlaTra
{
    /// <summary>
    /// The kind of a price list, as the TIP of PricesLists' version query gives it: 1 by article (PRICE_LIST),
    /// 2 by group (CENOVI_LISTI), 3 by client (PL_BY_CONTRAGENTS).
    /// </summary>
    public enum PriceListType : byte
    {
        poNone = 0,
        poStoki = 1,
        poGrupi = 2,
        poKontragenti = 3
    }

    /// <summary>
    /// What a price-list line's value means (VALUE_TYPE / DISCOUNT_TYPE / PRICE_TYPE): 0 a fixed price, otherwise a
    /// percent on a base price; 1..4 = last delivery price, sell prices 1, 2, 3, as the server reads SB_PRICES.
    /// </summary>
    public enum PriceListDiscountType : byte
    {
        dtValue = 0,
        dtLastDeliveryPrice = 1,
        dtFirstSellPrice = 2,
        dtSecondSellPrice = 3,
        dtThirdSellPrice = 4,
        dtFourthSellPrice = 5,
        dtFifthSellPrice = 6,
        dtSixthSellPrice = 7,
        dtSeventhSellPrice = 8,
        dtEightSellPrice = 9,
        dtNinthSellPrice = 10,
        dtTenthSellPrice = 11,
        dtBasicDeliveryPrice = 12
    }

    /// <summary>
    /// A price list as the database lists it: its kind, id and update version.
    /// </summary>
    public struct DBInfo
    {
        public PriceListType Tip;
        public int Id;
        public int Version;
        public bool IsDeleted;
    }
}
