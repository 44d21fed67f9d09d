namespace LanlaTra
{
    /// <summary>
    /// Holds display settings for the SKMeasure and SKValuta columns.
    /// </summary>
    public class VisibleColumns
    {
        TColumnInfo sKMeasureColumn;
        /// <summary>
        /// Свойства за колоната SKMeasure
        /// </summary>
        public TColumnInfo SKMeasureColumn
        {
            get { return this.sKMeasureColumn; }
            set { this.sKMeasureColumn = value; }
        }

        TColumnInfo sKValutaColumn;
        /// <summary>
        /// Свойства за колоната SKValuta
        /// </summary>
        public TColumnInfo SKValutaColumn
        {
            get { return this.sKValutaColumn; }
            set { this.sKValutaColumn = value; }
        }


    }
}
