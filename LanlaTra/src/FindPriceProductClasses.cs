/*
 * Holds the data used to search for a product price and the price lists it searches.
 * priceList_info fills a shared priceList_info_holder with the items of one price list.
 * LoadPlItems picks the table from holder.type: SB_PRICES for stocks, CENOVI_LISTI_GRUPI2 for
 * groups and PL_CONTRAGENTS for clients. Each loader turns every non-deleted row into a
 * PriceList_item and appends it to holder.items. FindInfoStruct, PriceListSearchInfo and
 * PriceListReturnInfo carry the search input, the list searched and the price found.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace LanlaTra
{
    /// <summary>
    /// Pairs a numeric id with the price-list type it belongs to.
    /// </summary>
    internal struct IdData
    {
        public Int32 ID;
        public PriceListType Tip;

        public IdData(int id, PriceListType tip)
        {
            ID = id;
            Tip = tip;
        }
    }

    /// <summary>
    /// Предаваме ги като параметър на FindPriceProduct
    /// </summary>
    public class FindInfoStruct
    {
        public int kontragentID;            //ИД на контрагента
        public List<PriceListType> tip;     //Тип на ценоразпис Склад/Артикул/Група. Идват със следната сортировка: артикул/група/склад
        public List<int> pl_id;             //ИД на ценоразпис
        public PriceListType tipActive;     //Показва с коя цена е решена. ако е poNone значи не е решена и трябва да се намери. иначе няма да се търси
        public int pl_id_active;            //ИД на изпълнения ценоразпис. (ако има такъв)
        public int stk_id;
        public int gr_id;
        public int client_id;
        public double quantity;
        /// <summary>
        /// Starts with empty type and id lists and with the search unresolved: tipActive is poNone
        /// and pl_id_active is -1 until a price list gives the price.
        /// </summary>
        public FindInfoStruct()
        {
            tip = new List<PriceListType>();
            pl_id = new List<int>();
            tipActive = PriceListType.poNone;
            pl_id_active = -1;
        }
    }

    /// <summary>
    /// Връщаме информация за цената след намиране
    /// </summary>
    public class PriceListReturnInfo
    {
        public readonly PriceListDiscountType discountType;
        public readonly Double price;

        //Конструктор
        public PriceListReturnInfo(PriceListDiscountType _discountType, Double _price)
        {
            discountType = _discountType;
            price = _price;
        }
    }

    /// <summary>
    /// Immutable pair of a price-list type and an id; both fields are set only in the constructor.
    /// </summary>
    public class PriceListSearchInfo
    {
        public readonly PriceListType plType;
        public readonly int id;

        //Конструктор
        public PriceListSearchInfo(PriceListType _plType, int _id)
        {
            plType = _plType;
            id = _id;
        }
    }

    /// <summary>
    /// One entry of a price list: the id of the stock, group or client it applies to, how
    /// value_total is read, the value itself and a quantity.
    /// </summary>
    public class PriceList_item
    {
        public int id;
        public PriceListDiscountType value_type;
        public Double quantity;
        public Double value_total;
        
        public PriceList_item()
        { 
        }
    }

    public class priceList_info_holder
    {
        public PriceListType type = PriceListType.poNone;
        public int id = 0;
        public byte default_pricelist = 0;
        public List<PriceList_item> items;//always
        public int version = 0;
        public byte po_dogovor = 0;
        public DateTime active_from = DateTime.MinValue;
        public DateTime active_to = DateTime.MinValue;
        public DateTime starttime = DateTime.MinValue;
        public DateTime endtime = DateTime.MinValue;
        public int activity_settings = 0;
        public int weekdays_activity = 0;
    }

    /// <summary>
    /// Wraps a priceList_info_holder and fills its items from the database table that matches
    /// holder.type.
    /// </summary>
    public class priceList_info
    {
        priceList_info_holder PL_Info = null;

        /// <summary>
        /// Keeps the caller's holder rather than a copy, so items loaded later can be seen through
        /// the caller's own reference. Any items list already in that holder is replaced by a new
        /// empty one.
        /// </summary>
        public priceList_info(ref priceList_info_holder tmpInfo)
        {
            PL_Info = tmpInfo;
            PL_Info.items = new List<PriceList_item>();
        }
        public priceList_info()
        {
            PL_Info = new priceList_info_holder();
            PL_Info.items = new List<PriceList_item>();
        }
        /// <summary>
        /// Types other than poStoki, poGrupi and poKontragenti return without a query. A failure
        /// while loading is shown in a message box and is not passed on. Rows added before the
        /// failure stay in items, so the list can be partial.
        /// </summary>
        public void LoadPlItems()
        {
            List<LanlaTra.WebReference.ParamInfo> param = new List<LanlaTra.WebReference.ParamInfo>();
            try
            {
                switch (PL_Info.type)
                {
                    case PriceListType.poStoki:
                        GetStocks();
                        break;
                    case PriceListType.poGrupi:
                        GetGroups();
                        break;
                    case PriceListType.poKontragenti:
                        GetClients();
                        break;
                    default:
                        return;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        void GetStocks()
        {
            List<LanlaTra.WebReference.ParamInfo> param = new List<LanlaTra.WebReference.ParamInfo>();
            try
            {
                // The price-list id is formatted into the SQL text and the parameter list is
                // passed empty. Rows are kept only when DELETED is NULL or 0.
                DataSet ds = Global.DataSource.GetTableDataParams("SELECT SBP.VALUE_TYPE, SBP.VALUE_TOTAL,SBP.STK_IDNUMB FROM SB_PRICES SBP " +
                    string.Format("WHERE (SBP.PRICE_LIST_ID = {0}) AND ((SBP.DELETED is NULL) OR (SBP.DELETED = 0))", PL_Info.id), param);


                // Each row becomes one item appended to PL_Info.items, and nothing here clears
                // that list first, so a second load appends the same rows again.
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    ysDataRow r = new ysDataRow(row);

                    PriceList_item pl_item = new PriceList_item();
                    pl_item.id = r["STK_IDNUMB"].AsInt();
                    pl_item.value_type=(PriceListDiscountType )((byte)r["VALUE_TYPE"].AsInt());
                    pl_item.value_total=r["VALUE_TOTAL"].AsDouble();
                    // This query reads no quantity column, so every stock item gets a quantity of
                    // 1.
                    pl_item.quantity=1;
                    PL_Info.items.Add(pl_item);
                }
            }
            catch
            {
                // Rethrows to LoadPlItems, which shows the message.
                throw;
            }
        }

        void GetGroups()
        {
            List<LanlaTra.WebReference.ParamInfo> param = new List<LanlaTra.WebReference.ParamInfo>();
            try
            {
                // Group rows are matched on CL_ID instead of PRICE_LIST_ID. GR_IDS becomes the
                // item id, and DISCOUNT with DISCOUNT_TYPE become the value and its type.
                DataSet ds = Global.DataSource.GetTableDataParams("SELECT LIST.GR_IDS, LIST.ID, LIST.DISCOUNT, LIST.QUANTITY, LIST.DISCOUNT_TYPE FROM CENOVI_LISTI_GRUPI2 LIST " +
                    string.Format("WHERE (LIST.CL_ID = {0}) AND ((LIST.DELETED IS NULL) OR (LIST.DELETED = 0))", PL_Info.id), param);

                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    ysDataRow r = new ysDataRow(row);

                    PriceList_item pl_item = new PriceList_item();
                    pl_item.id = r["GR_IDS"].AsInt();
                    pl_item.value_type = (PriceListDiscountType)((byte)r["DISCOUNT_TYPE"].AsInt());
                    pl_item.value_total = r["DISCOUNT"].AsDouble();
                    pl_item.quantity = r["QUANTITY"].AsDouble();
                    PL_Info.items.Add(pl_item);
                }
            }
            catch
            {
                throw;
            }
        }

        void GetClients()
        {
            List<LanlaTra.WebReference.ParamInfo> param = new List<LanlaTra.WebReference.ParamInfo>();
            try
            {
                // Client rows map CONTRAGENT_ID, PRICE_TYPE and PRICE_VALUE to the item id, value
                // type and value.
                DataSet ds = Global.DataSource.GetTableDataParams("SELECT KK.CONTRAGENT_ID, KK.QUANTITY, KK.PRICE_VALUE, KK.PRICE_TYPE        FROM PL_CONTRAGENTS KK " +
                    string.Format("WHERE (KK.PRICE_LIST_ID = {0}) AND ((KK.DELETED IS NULL) OR (KK.DELETED = 0))", PL_Info.id), param);

                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    ysDataRow r = new ysDataRow(row);

                    PriceList_item pl_item = new PriceList_item();
                    pl_item.id = r["CONTRAGENT_ID"].AsInt();
                    pl_item.value_type = (PriceListDiscountType)((byte)r["PRICE_TYPE"].AsInt());
                    pl_item.value_total = r["PRICE_VALUE"].AsDouble();
                    pl_item.quantity = r["QUANTITY"].AsDouble();
                    PL_Info.items.Add(pl_item);
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
