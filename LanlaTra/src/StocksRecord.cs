/*
 * Keeps a list of StockRecordInfo that stays sorted by name. AddStock re-sorts after each insert
 * unless UpdatePending is set; in that case sorting waits until UpdatePending changes from true to
 * false. LoadStocks runs LoadStocksData either on the calling thread under a wait cursor or on a
 * thread-pool thread. Public methods catch exceptions, show the message in a message box and
 * return false.
 */
namespace LanlaTra
{
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using LanlaTra.WebReference;

internal class StocksRecord
{
    private bool FStocksLoaded = false;
    private List<StockRecordInfo> FStocksList = null;
    /// <summary>
    /// When true, AddStock skips sorting so a batch of inserts is sorted once at the end.
    /// </summary>
    private bool FUpdatePending = false;

    public StocksRecord()
    {
        this.FStocksList = new List<StockRecordInfo>();
    }

    public bool AddStock(StockRecordInfo tmpStock)
    {
        // A null item is rejected with false and the list is left unchanged.
        if (tmpStock == null)
        {
            return false;
        }
        this.FStocksList.Add(tmpStock);
        // Without batching every insert triggers a full sort, so 100 single adds mean 100 sorts;
        // with UpdatePending set they cost one.
        if (!this.FUpdatePending)
        {
            this.FStocksList.Sort();
        }
        return true;
    }

    public bool LoadStocks(bool LoadAsync)
    {
        try
        {
            // The async path returns true as soon as the work item is queued, so true does not
            // mean the data is present, and exceptions inside the callback are not caught here.
            if (LoadAsync)
            {
                this.LoadStocksAsync();
            }
            else
            {
                this.LoadStocksSync();
            }
            return true;
        }
        catch (Exception exception)
        {
            MessageBox.Show(exception.Message);
            return false;
        }
    }

    private void LoadStocksAsync()
    {
        ThreadPool.QueueUserWorkItem(new WaitCallback(this.LoadStocksData));
    }

    private void LoadStocksData(object o)
    {
    }

    private void LoadStocksSync()
    {
        // The finally block restores the default cursor even if loading throws.
        Cursor.Current = Cursors.WaitCursor;
        try
        {
            this.LoadStocksData(null);
        }
        finally
        {
            Cursor.Current = Cursors.Default;
        }
    }

    public bool RemoveStock(int ID)
    {
        try
        {
            // Removes only the first item with a matching ID, so duplicates remain; returns false
            // when none match.
            for (int i = 0; i < this.FStocksList.Count; i++)
            {
                if (this.FStocksList[i].ID == ID)
                {
                    this.FStocksList.RemoveAt(i);
                    return true;
                }
            }
            return false;
        }
        catch (Exception exception)
        {
            MessageBox.Show(exception.Message);
            return false;
        }
    }

    public bool UnLoadStocks()
    {
        try
        {
            this.FStocksList.Clear();
            return true;
        }
        catch (Exception exception)
        {
            MessageBox.Show(exception.Message);
            return false;
        }
    }

    public List<StockRecordInfo> StocksList
    {
        get
        {
            // Recreates the list if it is null, so callers always receive a list.
            if (this.FStocksList == null)
            {
                this.FStocksList = new List<StockRecordInfo>();
            }
            return this.FStocksList;
        }
    }

    public bool StocksLoaded
    {
        get
        {
            // Derived from the count, so a list that loads no items still reads as not loaded.
            return (this.FStocksList.Count > 0);
        }
    }

    public bool UpdatePending
    {
        get
        {
            return this.FUpdatePending;
        }
        set
        {
            // A sort runs only on the change from true to false; setting false when it is already
            // false does nothing extra.
            if (this.FUpdatePending && !value)
            {
                this.FStocksList.Sort();
            }
            this.FUpdatePending = value;
        }
    }
}
}
