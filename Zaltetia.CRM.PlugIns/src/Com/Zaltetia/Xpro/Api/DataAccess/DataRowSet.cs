namespace Com.Zaltetia.Xpro.Api.DataAccess
{
    using System.Runtime.InteropServices;
    using Attr = Com.Zaltetia.Xpro.Api.Recipient.Attr;


    /// <summary>
    /// A forward and backward cursor over query rows, with 1-based row numbers. The cursor starts
    /// before the first row, so you must call Next before reading the first row. Every row set must
    /// be closed, because it holds a database connection.
    /// </summary>
    [ComVisible(true)]
  public interface DataRowSet
    {
      /// <summary> Moves the cursor to the front of this
      /// object, just before the
      /// first row. This method has no effect if the result set contains
      /// no rows.
      /// </summary>
      /// <version>  1.14
      /// </version>
      [ComVisible(true)]
      void BeforeFirstRow();

      /// <summary> Moves the cursor to the end of
      /// this object, just after the
      /// last row. This method has no effect if the result set contains
      /// no rows.
      /// </summary>
      /// <version>  1.14
      /// </version>
      [ComVisible(true)]
      void AfterLastRow();

      /// <summary> Moves the cursor to the given row number in
      /// this object.
      /// 
      /// <p>If the row number is positive, the cursor moves to
      /// the given row number with respect to the
      /// beginning of the result set.  The first row is row 1, the second
      /// is row 2, etc.
      /// 
      /// <p>If the given row number is negative, the cursor moves to
      /// an absolute row position with respect to
      /// the end of the result set.  For example, calling
      /// <code>setRow(-1)</code>
      /// positions the cursor on the last row,
      /// <code>setRow(-2)</code> indicates the next-to-last row, etc.
      /// 
      /// <p>An attempt to position the cursor beyond the first/last row in
      /// the result set leaves the cursor before the first row or after
      /// the last row.
      /// 
      /// <p><b>Note:</b> Calling <code>setRow(1)</code> is the same
      /// as calling <code>first()</code>.  Calling <code>setRow(-1)</code>
      /// is the same as calling <code>last()</code>.
      /// </summary>
      /// <version>  1.14
      /// </version>
      [ComVisible(true)]
      void SetRow(int row);

      /// <summary> Returns the current cursor's position.</summary>
      /// <version>  1.14
      /// </version>
      [ComVisible(true)]
      int GetRow();

      /// <summary> Moves the cursor down one row from its current
      /// position.
      /// A <code>ResultSet</code> cursor is initially positioned
      /// before the first row; the first call to the method
      /// <code>next</code> makes the first row the current row; the
      /// second call makes the second row the current row, etc.
      /// 
      /// <P>When a call to the <code>next</code> method returns
      /// <code>false</code>,
      /// the cursor is positioned after the last row.  Any
      /// invocation of a
      /// <code>ResultSet</code> method which requires a current row will
      /// result in a
      /// <code>SQLException</code> being thrown.
      /// 
      /// </summary>
      /// <returns> <code>true</code> if the new current row is valid;
      /// <code>false</code> if there are no more rows
      /// 
      /// </returns>
      /// <version>  1.14
      /// </version>
      [ComVisible(true)]
      bool Next();

      /// <summary> Moves the cursor up one row from its current
      /// position.
      /// A <code>ResultSet</code> cursor is initially positioned
      /// after the end of the result set; the first call to the method <code>previous</code> makes
      /// the last row the current row; the
      /// second call makes the second last row the current row, etc.
      /// 
      /// <P>When a call to the <code>previous</code> method returns
      /// <code>false</code>,
      /// the cursor is positioned before the first row.  Any
      /// invocation of a
      /// <code>ResultSet</code> method which requires a current row will
      /// result in a
      /// <code>SQLException</code> being thrown.
      /// 
      /// </summary>
      /// <returns> <code>true</code> if the new current row is valid;
      /// <code>false</code> if there are no more rows
      /// 
      /// </returns>
      /// <version>  1.14
      /// </version>
      [ComVisible(true)]
      bool Previous();
      
      /// <summary> Returns the number of rows of this data row set.
      /// 
      /// </summary>
      /// <returns> count
      /// 
      /// </returns>
      /// <version>  1.14
      /// </version>
      [ComVisible(true)]
      int GetRowCount();
      
      /// <summary> Closes the <code>DataRowSet</code>. This is absolutely necessary, because the
      /// datarow set realizes a database connection.
      /// 
      /// </summary>
      /// <version>  1.14
      /// </version>
      [ComVisible(true)]
      void Close();
    }
}
