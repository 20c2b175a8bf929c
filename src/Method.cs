using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Text.RegularExpressions; // 字串
using System.Globalization; // DateTime、Calendar

/// <summary>
/// Method 常用方法。
/// </summary>
public static class Method
{
    /// <summary>
    /// 是否是舞碼重置。
    /// </summary>
    public static bool IsApplicationQuit = false;

    /// <summary>
    /// 大寫英文字元。
    /// </summary>
    public static string UpperEnglishString = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

    /// <summary>
    /// 小寫英文字元。
    /// </summary>
    public static string LowerEnglishString = "abcdefghijklmnopqrstuvwxyz";

    /// <summary>
    /// 整數字元。
    /// </summary>
    public static string NumberString = "0123456789";

    /// <summary>
    /// 含小數點的數字字元。
    /// </summary>
    public static string FloatNumberString = ".0123456789";

    #region 常用方法
    /// <summary>
    /// 取得檔案大小(byte)(取出所有資料時，通常是 10萬 + 2週 或 10萬 + 4週)。
    /// </summary>
    /// <param name="filePath">檔案路徑。</param>
    /// <returns>小於0表示找不到。</returns>
    public static int GetFileSize( string filePath )
    {
        int fileSize = -1;

        // 是否存在
        if( File.Exists( filePath ) )
        {
            byte[] getFileBytes = System.IO.File.ReadAllBytes( filePath );
            fileSize = getFileBytes.Length;
            getFileBytes = null;
        }
        else
        {
            Debug.LogWarning( "路徑中不存在檔案 " + @filePath );
        }

        return fileSize;
    }

    /// <summary>
    /// 將資料寫入到指定路徑。
    /// </summary>
    /// <param name="storeFilePath">儲存路徑；檔案路徑。</param>
    /// <param name="rawBytes">原始 bytes 資料串流。</param>
    public static bool SaveBinary( string storeFilePath, byte[] rawBytes )
    {
        // 取得檔案名稱
        string fileName = GetLastCharString( storeFilePath, '/' );

        // 取得資料夾路徑
        string directoryPath = storeFilePath.Substring( 0, storeFilePath.LastIndexOf( '/' ) );

        // 檢查堤資料夾是否存在，如果沒有就建立一個新的
        if( !Directory.Exists( directoryPath ) ) Directory.CreateDirectory( directoryPath );

        // 刪除舊的檔案
        if( System.IO.File.Exists( storeFilePath ) ) System.IO.File.Delete( storeFilePath );

        // 將資料寫入到指定路徑
        try // 避免寫入失敗
        {
            System.IO.File.WriteAllBytes( storeFilePath, rawBytes );
            return true;
        }
        catch( IOException e )
        {
            Debug.LogError( "寫入錯誤 " + e );
            return false;
        }
    }

    /// <summary>
    /// 取得本地端路徑(結尾是 "/")。
    /// </summary>
    /// <returns>本地端路徑。</returns>
    public static string GetLocalPath()
    {
        string path = string.Empty;

        #if UNITY_EDITOR || UNITY_STANDALONE_WIN || UNITY_STANDALONE_OSX

        path = Application.persistentDataPath + "/Data_Android/";

        #elif UNITY_ANDROID

        path = Application.persistentDataPath + "/Data_Android/";

        #endif

        return path;
    }

    /// <summary>
    /// 將檔案路徑轉為 Unity 格式，即是將 "\" 替換成 "/"。
    /// </summary>
    /// <param name="fileInfo">代轉換的檔案資訊。</param>
    /// <returns>unity 格式路徑。</returns>
    public static string GetUnityFilePath( FileInfo fileInfo )
    {
        return fileInfo.FullName.Replace( @"\", "/" ).Replace( Application.dataPath, "Assets"   );
    }

    /// <summary>
    /// 將 int 數值轉換為含有 , (comma) 的 string。
    /// </summary>
    /// <param name="Bet">下注金額。</param>
    /// <returns>新的金額格式。</returns>
    public static string GetMoneyFormat( int Bet )
    {
        return ( Bet < 100 ? Bet.ToString() : string.Format( "{0:0,0}", Bet )   );
    }

    /// <summary>
    /// 將 float 數值轉換為含有 , (comma) 的 string，小數點後末兩位。
    /// </summary>
    /// <param name="Money">下注金額。</param>
    /// <returns>新的金額格式。</returns>
    public static string GetMoneyFormat( double Money )
    {
        string moneyString = string.Empty;
        moneyString = string.Format( "{0:0,0}", ( int )Money );

        string moneyInt = ( ( int )Money ).ToString();

        if( moneyInt.Length == 1 ) moneyString = moneyInt;

        // 小數點
        if( Money.ToString().Contains( "." ) )
        {
            string moneyFloat = Money.ToString().Split( '.' )[1];

            if( moneyFloat.Length > 2 ) moneyFloat = moneyFloat.Substring( 0, 2 );

            return moneyString + "." + moneyFloat;
        }
        else // 沒有小數點
        {
            return moneyString + ".00";
        }
    }

    /// <summary>
    /// 取得可辨識的小數點浮點數。
    /// </summary>
    /// <param name="Value">原始數值。</param>
    /// <param name="PointCount">小數點後保留位數。</param>
    /// <returns>處理後的數值；若沒有小數點，會自動補齊後方的 0。</returns>
    public static float GetFloat( float Value, int PointCount )
    {
        return float.Parse( GetFloatString( Value, PointCount ) );
    }

    /// <summary>
    /// 取得可辨識的小數點浮點數。
    /// </summary>
    /// <param name="Value">原始數值。</param>
    /// <param name="PointCount">小數點後保留位數。</param>
    /// <returns>處理後的數值；若沒有小數點，會自動補齊後方的 0。</returns>
    public static string GetFloatString( float Value, int PointCount )
    {
        string fValue = Value.ToString();

        if( fValue.Contains( "." ) )
        {
            // 取的整數
            if( PointCount <= 0 ) return fValue.Split( '.' )[0];

            // 後方長度
            int backLength = fValue.Length - fValue.IndexOf( "." ) - 1;

            // 取出保存小數點的數值
            if( backLength > PointCount ) fValue = fValue.Substring( 0, fValue.IndexOf( "." ) + PointCount + 1 );
        }
        else // 沒有小數點的數字，自動補齊小數點後的部分。
        {
            // 小數點以下保留值大於 0。
            if( PointCount > 0 )
            {
                fValue += ".";

                for( int i = 0; i < PointCount; i++ )
                {
                    fValue += "0";
                }
            }
        }

        return fValue;
    }

    /// <summary>
    /// 取得符合 Unity 顯示的小數點浮點數，若沒有小數點會自動忽略補後方 0。
    /// </summary>
    /// <param name="value">舊的數值。</param>
    /// <param name="digits">保留位數。</param>
    /// <returns>處理後的數值。</returns>
    public static float GetRoundFloat( float value, int digits = 2 )
    {
        float multiplier = Mathf.Pow( 10, digits );

        // 會依據四捨五入
        return Mathf.Round( value * multiplier ) / multiplier ;
    }

    /// <summary>
    /// 專門用來取得整數為幾的倍數(筆如 4998 會轉乘 5000，而不是 4995)。
    /// </summary>
    /// <param name="Value">欲返回的值。</param>
    /// <param name="unit">幾的倍數。</param>
    /// <returns></returns>
    public static float GetUnitFloat( float Value, int unit )
    {
        int roValue = Mathf.RoundToInt( Value ); // 四捨五入
        int halfUnit = Mathf.RoundToInt( unit * .5f ); // 單位的一半
        int residue = roValue % unit; // 餘數
        int returnValue = roValue - residue + ( residue >= halfUnit ? unit : 0 );

        return returnValue;
    }

    /// <summary>
    /// 對 int[] 數列排序(由小到大)
    /// </summary>
    /// <param name="IntArray">int[] 原始數列;返回排序後的數列 int[]</param>
    public static void AscIntArray( ref int[] IntArray )
    {
        int arrayLen = IntArray.Length;
        int iTemp;
        for ( int j = 0; j <= arrayLen - 2; j++ )
        {
            for ( int i = arrayLen - 1; i >= 1; i-- )
            {
                if( IntArray[i] < IntArray[i - 1] )
                {
                    iTemp = IntArray[i];
                    IntArray[i] = IntArray[i - 1];
                    IntArray[i - 1] = iTemp;
                }
            }
        }
    }

    /// <summary>
    /// 對 int[] 數列排序(由大到小)
    /// </summary>
    /// <param name="IntArray">int[] 原始數列;返回排序後的數列 int[]</param>
    public static void DscIntArray( ref int[] IntArray )
    {
        int arrayLen = IntArray.Length;
        int iTemp;
        for ( int j = 0; j <= arrayLen - 2; j++ )
        {
            for ( int i = arrayLen - 1; i >= 1; i-- )
            {
                if( IntArray[i] > IntArray[i - 1] )
                {
                    iTemp = IntArray[i];
                    IntArray[i] = IntArray[i - 1];
                    IntArray[i - 1] = iTemp;
                }
            }
        }
    }

    /// <summary>
    /// 改變 array 中的任一數值順位[ 0, 1, 2, 3 ]，並保證原始的資料不會會被替換。
    /// </summary>
    /// <param name="originalList"></param>
    /// <param name="fromIndex">原本的位置。</param>
    /// <param name="toIndex">原始的位置。</param>
    public static void ChangeSequence( ref int[] originalList, int fromIndex, int toIndex )
    {
        // 原始長度
        int listLen = originalList.Length;

        // 取得要替換的數值並儲存提換後的值
        int changeInt = originalList[fromIndex];

        List<int> exportList = new List<int>();
        for( int i = 0; i < listLen; i++ ) exportList.Add( originalList[i] );

        // 移除要替換的數值
        exportList.RemoveAt( fromIndex );

        // 填入新的數值
        int count = 0;
        for( int i = 0; i < listLen; i++ )
        {
            if( i == toIndex )
            {
                originalList[i] = changeInt;
                count += 1;
            }
            else
            {
                originalList[i] = exportList[i - count];
            }
        }

        exportList.Clear();
        exportList = null;
    }

    /// <summary>
    /// 改變 array 中的任一數值順位[ 0, 1, 2, 3 ]，並保證原始的資料不會會被替換。
    /// </summary>
    /// <param name="originalList"></param>
    /// <param name="fromIndex">原本的位置。</param>
    /// <param name="toIndex">原始的位置。</param>
    public static void ChangeSequence( ref List<int> originalList, int fromIndex, int toIndex )
    {
        // 原始長度
        int listLen = originalList.Count;

        // 取得要替換的數值並儲存提換後的值
        int changeInt = originalList[fromIndex];

        List<int> exportList = new List<int>();
        for( int i = 0; i < listLen; i++ ) exportList.Add( originalList[i] );

        // 移除要替換的數值
        exportList.RemoveAt( fromIndex );

        // 填入新的數值
        int count = 0;
        for( int i = 0; i < listLen; i++ )
        {
            if( i == toIndex )
            {
                originalList[i] = changeInt;
                count += 1;
            }
            else
            {
                originalList[i] = exportList[i - count];
            }
        }

        exportList.Clear();
        exportList = null;
    }

    /// <summary>
    /// 取得隨機值(可避免某個數值)。
    /// </summary>
    /// <param name="RangeMin">隨機範圍最小值。</param>
    /// <param name="RangeMax">隨機範圍最大值。</param>
    /// <param name="avoidNum">避免哪個數值。</param>
    /// <returns>會回傳 RangeMin ~ RangeMax 間可避免哪個數值的隨機值。( 包含 RangeMin 與 RangeMax 的數值 )。</returns>
    public static int GetRandomValue( int RangeMin, int RangeMax, int avoidNum )
    {
        int returnInt = 0;

        returnInt = UnityEngine.Random.Range( RangeMin, RangeMax + 1 );
        while( returnInt == avoidNum )
        {
            returnInt = UnityEngine.Random.Range( RangeMin, RangeMax + 1 );
        }

        return returnInt;
    }

    /// <summary>
    /// 取得隨機值(可避免某些數值)。
    /// </summary>
    /// <param name="RangeMin">隨機範圍最小值。</param>
    /// <param name="RangeMax">隨機範圍最大值。</param>
    /// <param name="avoidNums">避免哪些數值。</param>
    /// <returns>會回傳 RangeMin ~ RangeMax 間可避免哪些數值的隨機值。( 包含 RangeMin 與 RangeMax 的數值 )。</returns>
    public static int GetRandomValue( int RangeMin, int RangeMax, int[] avoidNums )
    {
        int randi = 0; // 隨機數值
        int avoidLength = avoidNums.Length; // 避免數值的長度
        bool rule; // 規則放行

        do
        {
            rule = true;

            randi = UnityEngine.Random.Range( RangeMin, RangeMax + 1 );
            for( int i = 0; i < avoidLength; i++ )
            {
                if( randi == avoidNums[i] )
                {
                    rule = false;
                    break;
                }
            }

        }while( !rule );

        return randi;
    }

    /// <summary>
    /// 亂數取的特定機率規則是否成立。
    /// </summary>
    /// <param name="Probability">欲判斷機率。</param>
    /// <returns>是否成功機率(通常輸入 20 = 20%; 輸入 35 = 35%; 輸入 50 = 50%)。</returns>
    public static bool GetPassProbability( int Probability )
    {
        int randi = UnityEngine.Random.Range( 0, 100 );

        return ( randi < Probability ) ? true : false;
    }

    /// <summary>
    /// 取得字串中字數最大的一行字。
    /// </summary>
    /// <param name="textInfo">字串。</param>
    /// <returns>字數最大的字。</returns>
    public static string GetMaxLineString( string textInfo )
    {
        string[] splitInfos = textInfo.Split( '\n' );
        string str = string.Empty;

        for( int i = 0, max_i = splitInfos.Length; i < max_i; i++ )
        {
            if( str.Length < splitInfos[i].Length ) str = splitInfos[i];
        }

        return str;
    }

    /// <summary>
    /// 使用檢查字串(checkString)內最後一個檢查字元(checkChar)文字。
    /// </summary>
    /// <param name="checkString">檢查字串。</param>
    /// <param name="checkChar">檢查字元。</param>
    /// <returns>最後一個檢查字元、檢查字串之間的字串。</returns>
    public static string GetLastCharString( string checkString, char checkChar )
    {
        string[] splitString = checkString.Split( checkChar );
        if( splitString.Length != 0 )
        {
            return splitString[splitString.Length - 1];
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// 使用檢查字串(checkString)內 前後檢查字元(checkChar1, checkChar2)中間的文字。
    /// </summary>
    /// <param name="checkString">檢查字串。</param>
    /// <param name="checkChar1">檢查字串前檢查字元。</param>
    /// <param name="checkChar2">檢查字串後檢查字元。</param>
    /// <returns>檢查字串中，(前檢查字元 + 1) 到 (後檢查字元 - 1)中間的檢查字串。</returns>
    public static string GetBetweenString( string checkString, char checkChar1, char checkChar2 )
    {
        int startIndex = checkString.IndexOf( checkChar1 ) + 1;
        int endIndex = checkString.IndexOf( checkChar2 );

        if( startIndex < 0 ) startIndex = 0;
        if( endIndex < 0 ) endIndex = checkString.Length;

        return checkString.Substring( startIndex, ( endIndex - startIndex ) );
    }

    /// <summary>
    /// 使用檢查字串(checkString)內 前後檢查字串(checkString1, checkString2)中間的文字。
    /// </summary>
    /// <param name="checkString">檢查字串。</param>
    /// <param name="checkString1">檢查字串前檢查字串。</param>
    /// <param name="checkString2">檢查字串後檢查字串。</param>
    /// <returns>檢查字串中，前檢查字串之後到後檢查字串之前中間的檢查字串。</returns>
    public static string GetBetweenString( string checkString, string checkString1, string checkString2 )
    {
        int startIndex = checkString.IndexOf( checkString1 ) + checkString1.Length;
        int endIndex = checkString.IndexOf( checkString2 );

        if( startIndex < checkString1.Length ) startIndex = 0;
        if( endIndex < 0 ) endIndex = checkString.Length;

        return checkString.Substring( startIndex, ( endIndex - startIndex ) );
    }

    /// <summary>
    /// 取得字首大寫的字串。
    /// </summary>
    /// <param name="Value"></param>
    public static string GetFirstCharUpper( string Value )
    {
        string newText = Value[0].ToString().ToUpper() + Value.Substring( 1, Value.Length - 1 );

        return newText;
    }

    /// <summary>
    /// 取得具有數字順序的資料名稱( 設定轉換應該儲存的名稱 ; 若當前數值大於所填寫的數值，會顯示當前的數值 )。
    /// </summary>
    /// <param name="currentIndex">當前的 index 值。</param>
    /// <param name="maxIndex">最大的 index 值。</param>
    public static string GetNumberIndexNameRule( int currentIndex, int maxIndex )
    {
        // 如果最大值小於當前值，算出來的數值是負的，所以直接返回當前的 index 值
        if( maxIndex < currentIndex ) return currentIndex.ToString();

        // 取得所設數值(字數)
        int maxLength = maxIndex.ToString().Length;

        // 取得當前數值(字數)
        int currentLength = currentIndex.ToString().Length;

        // 儲存的字串
        string newName = string.Empty;

        for( int i = 0, max_i = maxLength - currentLength; i < max_i; i++ ) newName += "0";

        return newName + currentIndex.ToString();
    }

    /// <summary>
    /// 將 FromString 中的 LimitWord 所有符號移除。( method + Rule )。
    /// </summary>
    /// <param name="FromString">要在哪個文字中移除。</param>
    /// <param name="LimitWord">要移除的文字。</param>
    /// <returns></returns>
    public static string method_LimitString( string FromString, string LimitWord )
    {
        string NewText = FromString;
        string textWord = "";

        for( int i = 0; i < NewText.Length; i++ )
        {
            textWord = NewText[i].ToString();

            if( LimitWord.IndexOf( textWord ) != -1 )
            {
                NewText = NewText.Replace( textWord, "" );
                i--;
            }
        }
        return NewText;
    }

    /// <summary>
    /// 只取得 OnlyWord 字串的符號( method + Rule )。
    /// </summary>
    /// <param name="FromString">檢查此 string -> 移除非 OnlyWord。</param>
    /// <param name="OnlyWord">只保留的文字。</param>
    /// <returns></returns>
    public static string method_OnlyString( string FromString, string OnlyWord )
    {
        string NewText = FromString;
        string textWord = "";

        for( int i = 0; i < NewText.Length; i++ )
        {
            textWord = NewText[i].ToString();

            if( OnlyWord.IndexOf( textWord ) == -1 )
            {
                NewText = NewText.Replace( textWord, "" );
                i--;
            }
        }
        return NewText;
    }

    /// <summary>
    /// 只保留 FromString 中的特定符號( 大寫英文 )。
    /// </summary>
    /// <param name="FromString"></param>
    /// <returns></returns>
    public static string method_OnlyUpperEnglish( string FromString )
    {
        return method_OnlyString( FromString, UpperEnglishString );
    }

    /// <summary>
    /// 只保留 FromString 中的特定符號( 小寫英文 )。
    /// </summary>
    /// <param name="FromString"></param>
    /// <returns></returns>
    public static string method_OnlyLowerEnglish( string FromString )
    {
        return method_OnlyString( FromString, LowerEnglishString );
    }

    /// <summary>
    /// 只保留 FromString 中的特定符號( 整數 )。
    /// </summary>
    /// <param name="FromString"></param>
    /// <returns></returns>
    public static string method_OnlyNumber( string FromString )
    {
        return method_OnlyString( FromString, NumberString );
    }

    /// <summary>
    /// 只保留 FromString 中的特定符號( 含小數點-整數 )。
    /// </summary>
    /// <param name="FromString"></param>
    /// <returns></returns>
    public static string method_OnlyFloatNumber( string FromString )
    {
        // 是否有找到「. ( 小數點 )」
        bool foundOne = false;

        // 取得字串
        string newString = FromString ?? string.Empty;

        // 暫存字元
        string fromChar = string.Empty;

        // 找尋小數點，刪除第二個小數點及其後方的字元。
        for( int i = 0; i < newString.Length; i++ )
        {
            fromChar = newString[i].ToString();

            if( fromChar.IndexOf( "." ) != -1 )
            {
                if( !foundOne ) foundOne = true;
                else newString = newString.Remove( i );
            }
        }

        newString = method_OnlyString( newString, FloatNumberString );

        // 保底機制，當發現字串為空的時候，強制給予一個為 0 的數值。
        if( string.IsNullOrEmpty( newString ) ) return "0";

        return newString;
    }

    /// <summary>
    /// 取得按鈕編號。
    /// </summary>
    /// <param name="buttonName">按鈕名稱。</param>
    /// <returns>按鈕編號；查無編號返回 -1。</returns>
    public static int GetButtonNameIndex( string buttonName )
    {
        string[] splitNames = buttonName.Split( '_' );
        string getNumber = splitNames[splitNames.Length - 1];

        int resultInt = -1;
        if( !int.TryParse( getNumber, out resultInt ) ) resultInt = -1;

        return resultInt;
    }

    /// <summary>
    /// 會新增[ ]這符號在兩個值之間。
    /// </summary>
    /// <param name="logValues">列舉參數。</param>
    public static string GetLogValueFormat( params object[] logValues )
    {
        string newString = string.Empty;
        int length = logValues.Length;
        
        if( length % 2 != 0 ) length--; // 如果數量為單數，自動減一位

        for( int i = 0; i < length; i++ )
        {
            if( i % 2 == 0 )
            {
                newString += "[" + logValues[i].ToString() + " = ";
            }
            else
            {
                newString += logValues[i].ToString() + "]";
            }
        }

        return newString;
    }

    /// <summary>
    /// 取得訊息除錯格式-字串陣列。
    /// </summary>
    /// <param name="logValue">需要檢查的陣列。</param>
    public static string GetArrayLogValueFormat( string[] logValue )
    {
        int listCount = logValue.Length;
        string newString = "列舉數量 : " + listCount.ToString() + " ↓\n";

        for( int i = 0; i < listCount; i++ )
        {
            newString += ( "[" + i.ToString() + " = " + logValue[i].ToString() + "]\n" );
        }

        return newString;
    }

    /// <summary>
    /// 取得訊息除錯格式-整數陣列。
    /// </summary>
    /// <param name="logValue">需要檢查的陣列。</param>
    public static string GetArrayLogValueFormat( int[] logValue )
    {
        int listCount = logValue.Length;
        string newString = "列舉數量 : " + listCount.ToString() + " ↓\n";

        for( int i = 0; i < listCount; i++ )
        {
            newString += ( "[" + i.ToString() + " = " + logValue[i].ToString() + "]\n" );
        }

        return newString;
    }

    /// <summary>
    /// 取得訊息除錯格式-浮點陣列。
    /// </summary>
    /// <param name="logValue">需要檢查的陣列。</param>
    public static string GetArrayLogValueFormat( float[] logValue )
    {
        int listCount = logValue.Length;
        string newString = "列舉數量 : " + listCount.ToString() + " ↓\n";

        for( int i = 0; i < listCount; i++ )
        {
            newString += ( "[" + i.ToString() + " = " + logValue[i].ToString() + "]\n" );
        }

        return newString;
    }

    /// <summary>
    /// 取得訊息除錯格式-布林陣列。
    /// </summary>
    /// <param name="logValue">需要檢查的陣列。</param>
    public static string GetArrayLogValueFormat( bool[] logValue )
    {
        int listCount = logValue.Length;
        string newString = "列舉數量 : " + listCount.ToString() + " ↓\n";

        for( int i = 0; i < listCount; i++ )
        {
            newString += ( "[" + i.ToString() + " = " + logValue[i].ToString() + "]\n" );
        }

        return newString;
    }

    /// <summary>
    /// 取得訊息除錯格式-遊戲物件陣列。
    /// </summary>
    /// <param name="logValue">需要檢查的陣列。</param>
    public static string GetArrayLogValueFormat( GameObject[] logValue )
    {
        int listCount = logValue.Length;
        string newString = "列舉數量 : " + listCount.ToString() + " ↓\n";

        for( int i = 0; i < listCount; i++ )
        {
            newString += ( "[" + i.ToString() + " = " + logValue[i].ToString() + "]\n" );
        }

        return newString;
    }

    /// <summary>
    /// 取得訊息除錯格式-位置陣列。
    /// </summary>
    /// <param name="logValue">需要檢查的陣列。</param>
    public static string GetArrayLogValueFormat( Transform[] logValue )
    {
        int listCount = logValue.Length;
        string newString = "列舉數量 : " + listCount.ToString() + " ↓\n";

        for( int i = 0; i < listCount; i++ )
        {
            newString += ( "[" + i.ToString() + " = " + logValue[i].ToString() + "]\n" );
        }

        return newString;
    }

    /// <summary>
    /// 取得 iMobile 於 GetUDID 方法相同 Key 的 UDID 規則。
    /// </summary>
    /// <returns>隨機 UDID 字串。</returns>
    public static string GetUDID()
    {
        string udidKey = string.Empty;
        string udidKeyTag = "DeviceUniqueID";

        if( PlayerPrefs.HasKey( udidKeyTag ) )
        {
            // 延用舊的 UDID
            udidKey = PlayerPrefs.GetString( udidKeyTag );
        }
        else
        {
            // 亂數
            System.Random rng = new System.Random();

            // 1970/01/01 ; GMT+8:00
            System.DateTime unixStart = new System.DateTime( 1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc );

            // 最新的時間(格林威治標準時間)與起始點相差的毫秒數
            double nowTimeMilliseconds = ( System.DateTime.UtcNow - unixStart ).TotalMilliseconds;

            // UDID = 設備辨別 + GUID + 與起始點的時間差異 + 遊戲初始到此時所需時間 + 亂數

            udidKey = SystemInfo.deviceUniqueIdentifier // 設備辨別碼
                + System.Guid.NewGuid().ToString().Replace( "-", string.Empty ) // 全域唯一符碼
                + string.Format( "{0:X}", System.Convert.ToInt64( nowTimeMilliseconds ) ) // 當前時間與起始點的時間差異
                + string.Format( "{0:X}", System.Convert.ToInt64( Time.realtimeSinceStartup * 1000000f ) ) // 遊戲初始真實時間差異
                + string.Format( "{0:X}", rng.Next( 1000000000 ) ); // 亂數 0 ~ 1,000,000,000

            // 儲存 UDID Keys
            PlayerPrefs.SetString( udidKeyTag, udidKey );
            PlayerPrefs.Save();
        }

        return udidKey;
    }

    /// <summary>
    /// 刪除陣列中的所有元件。
    /// </summary>
    /// <param name="list">陣列。</param>
    public static void DestroyListObject( List<GameObject> list, bool immediate )
    {
        if( immediate )
        {
            for( int i = 0, max_i = list.Count; i < max_i; i++ )
            {
                GameObject.DestroyImmediate( list[i] );
            }
        }
        else
        {
            for( int i = 0, max_i = list.Count; i < max_i; i++ )
            {
                GameObject.Destroy( list[i] );
            }
        }
    }

    /// <summary>
    /// 刪除陣列中的所有元件。
    /// </summary>
    /// <param name="array">陣列。</param>
    public static void DestroyArrayObject( GameObject[] array, bool immediate )
    {
        if( immediate )
        {
            for( int i = 0, max_i = array.Length; i < max_i; i++ )
            {
                GameObject.DestroyImmediate( array[i] );
            }
        }
        else
        {
            for( int i = 0, max_i = array.Length; i < max_i; i++ )
            {
                GameObject.Destroy( array[i] );
            }
        }
    }

    /// <summary>
    /// 將陣列的元素加入到 List。
    /// </summary>
    /// <param name="array">來源陣列。</param>
    /// <param name="list">目標 List。</param>
    public static void CopyArrayToList<T>( T[] array, List<T> list )
    {
        if( list == null )
        {
            list = new List<T>( array );
        }
        else
        {
            for( int i = 0, max_i = array.Length; i < max_i; i++ )
            {
                list.Add( array[i] );
            }
        }
    }

    /// <summary>
    /// 取得物件。
    /// </summary>
    /// <param name="method">尋找的方式。</param>
    /// <param name="findValue">尋找字串(尋找文字[分割文字][結合文字])。</param>
    /// <param name="splitChar">分割文字；當有 2 個文件時使用。</param>
    public static GameObject FindObject( FindObjectMethod method, string findValue, char splitChar = ',' )
    {
        // 尋找後的返回
        GameObject resultObject = null;

        // 依據方法使用尋找方式
        switch( method )
        {
            // 單純使用「Object Name」尋找
            case FindObjectMethod.Name:
                {
                    resultObject = GameObject.Find( findValue );
                    break;
                }

            // 單純使用「Tag」尋找
            case FindObjectMethod.Tag:
                {
                    resultObject = GameObject.FindWithTag( findValue );
                    break;
                }

            // 單純使用「Script Name」尋找
            case FindObjectMethod.Type:
                {
                    var resultScript = UnityEngine.Object.FindObjectOfType( ConvertStringToType( findValue ) ) as MonoBehaviour;
                    if( resultScript ) resultObject = resultScript.gameObject;
                    break;
                }

            // 搭配「Object Name」&「Tag」尋找
            case FindObjectMethod.NameTag:
                {
                    string[] findArray = findValue.Split( splitChar ); // 尋找的文件陣列
                    GameObject[] targetObjects = GameObject.FindGameObjectsWithTag( findArray[1] ); // 取得指定 Tag 對象

                    // 檢查自身名稱相同的對象
                    for( int i = 0, max_i = targetObjects.Length; i < max_i; i++ )
                    {
                        if( targetObjects[i].name == findArray[0] )
                        {
                            resultObject = targetObjects[i];
                            break;
                        }
                    }
                    break;
                }

            // 搭配「Object Name」&「Script Name」尋找
            case FindObjectMethod.NameType:
                {
                    string[] findArray = findValue.Split( splitChar ); // 尋找的文件陣列
                    var targetScrips = UnityEngine.Object.FindObjectsOfType( ConvertStringToType( findArray[1] ) ) as MonoBehaviour[]; // 取得指定 Type 對象

                    // 檢查自身名稱相同的對象
                    for( int i = 0, max_i = targetScrips.Length; i < max_i; i++ )
                    {
                        if( targetScrips[i].gameObject.name == findArray[0] )
                        {
                            resultObject = targetScrips[i].gameObject;
                            break;
                        }
                    }
                    break;
                }

            // 搭配「Object Tag」&「Script Name」尋找
            case FindObjectMethod.TagType:
                {
                    string[] findArray = findValue.Split( splitChar ); // 尋找的文件陣列
                    var targetScrips = UnityEngine.Object.FindObjectsOfType( ConvertStringToType( findArray[1] ) ) as MonoBehaviour[]; // 取得指定 Type 對象

                    // 檢查自身標籤相同的對象
                    for( int i = 0, max_i = targetScrips.Length; i < max_i; i++ )
                    {
                        if( targetScrips[i].gameObject.tag == findArray[0] )
                        {
                            resultObject = targetScrips[i].gameObject;
                            break;
                        }
                    }
                    break;
                }
        }

        return resultObject;
    }

    /// <summary>
    /// 轉換成類別。
    /// </summary>
    /// <param name="typeString">字串[名稱空間的完整名稱，包括實例包含在類別中的名稱 + あ + 合並兩個組件的名稱]。</param>
    public static Type ConvertStringToType( string typeString )
    {
        return Type.GetType( typeString );
    }

    /// <summary>
    /// 設定圖層 (包含子物件)。
    /// </summary>
    /// <param name="target">目標物。</param>
    /// <param name="layerIndex">層編號 (Unity5 為 0 ~ 31)。</param>
    public static void SetLayer( GameObject target, int layerIndex )
    {
        Transform[] allChildren = target.GetComponentsInChildren<Transform>( true );
        foreach( Transform child in allChildren )
        {
            child.gameObject.layer = layerIndex;
        }
    }

    /// <summary>
    /// 顯示目標物，並關閉其他物件。
    /// </summary>
    /// <param name="activeTarget">預期開啟的物件。</param>
    /// <param name="other">其他物件。</param>
    public static void ActiveTargetAndCloseOther( GameObject activeTarget, List<GameObject> other )
    {
        for( int i = 0, max_i = other.Count; i < max_i; i++ )
        {
            if( other[i] != activeTarget ) other[i].SetActive( false );
        }
        activeTarget.SetActive( true );
    }

    ///<summary>
    /// 顯示目標物，並關閉其他物件。
    /// </summary>
    /// <param name="activeTarget">預期開啟的物件。</param>
    /// <param name="other">其他物件。</param>
    public static void ActiveTargetAndCloseOther( GameObject activeTarget, params GameObject[] other )
    {
        for( int i = 0, max_i = other.Length; i < max_i; i++ )
        {
            if( other[i] != activeTarget ) other[i].SetActive( false );
        }
        activeTarget.SetActive( true );
    }

    /// <summary>
    /// 設定布林陣列的所有 index 都為 toValue。
    /// </summary>
    /// <param name="boolArray">布林陣列。</param>
    /// <param name="toValue">所有 index 都為的數值。</param>
    public static void SetArrayBool( bool[] boolArray, bool toValue )
    {
        for( int i = 0, max_i = boolArray.Length; i < max_i; i++ )
        {
            boolArray[i] = toValue;
        }
    }

    /// <summary>
    /// "需指定類型" "所有類別" 轉換成新的陣列(可指定類別型態)
    /// </summary>
    public static T[] GetArray<T>( params object[] values ) where T : struct
    {
        int length = values.Length;
        T[] resultArray = new T[length];

        for( int i = 0; i < length; i++ ) resultArray[i] = ( T )values[i];

        return resultArray;
    }

    /// <summary>
    /// "需指定類型" "所有類別" 轉換成新的陣列(可指定類別型態)
    /// </summary>
    /// <param name="values"></param>
    /// <returns></returns>
    public static List<T> GetList<T>( params object[] values ) where T : struct
    {
        int length = values.Length;
        List<T> resultArray = new List<T>();

        for( int i = 0; i < length; i++ ) resultArray.Add( ( T )values[i] );

        return resultArray;
    }

    /// <summary>
    /// 初始化產生後的矩陣資料。
    /// </summary>
    /// <param name="target">判斷對象。</param>
    public static void InitGameObjectTransform( GameObject target )
    {
        InitGameObjectTransform( target.transform );
    }

    /// <summary>
    /// 初始化產生後的矩陣資料。
    /// </summary>
    /// <param name="target">判斷對象。</param>
    public static void InitGameObjectTransform( Transform target )
    {
        SetTransform( target, Vector3.zero, Vector3.zero, Vector3.one );
    }

    /// <summary>
    /// 設定轉移數值。
    /// </summary>
    /// <param name="target">判斷對象。</param>
    /// <param name="position">位置。</param>
    /// <param name="rotation">旋轉。</param>
    /// <param name="scale">縮放。</param>
    public static void SetTransform( GameObject target, Vector3 position, Vector3 rotation, Vector3 scale )
    {
        SetTransform( target.transform, position, rotation, scale );
    }

    /// <summary>
    /// 設定轉移數值。
    /// </summary>
    /// <param name="target">判斷對象。</param>
    /// <param name="position">位置。</param>
    /// <param name="rotation">旋轉。</param>
    /// <param name="scale">縮放。</param>
    public static void SetTransform( Transform target, Vector3 position, Vector3 rotation, Vector3 scale )
    {
        target.localPosition = position;
        target.localEulerAngles = rotation;
        target.localScale = scale;
    }

    /// <summary>
    /// 設定轉移數值。
    /// </summary>
    /// <param name="target">判斷對象。</param>
    /// <param name="parent">父物件。</param>
    /// <param name="position">位置。</param>
    /// <param name="rotation">旋轉。</param>
    /// <param name="scale">縮放。</param>
    public static void SetTransform( GameObject target, Transform parent, Vector3 position, Vector3 rotation, Vector3 scale )
    {
        SetTransform( target.transform, parent, position, rotation, scale );
    }

    /// <summary>
    /// 設定轉移數值。
    /// </summary>
    /// <param name="target">判斷對象。</param>
    /// <param name="parent">父物件。</param>
    /// <param name="position">位置。</param>
    /// <param name="rotation">旋轉。</param>
    /// <param name="scale">縮放。</param>
    public static void SetTransform( Transform target, Transform parent, Vector3 position, Vector3 rotation, Vector3 scale )
    {
        target.parent = parent;
        SetTransform( target, position, rotation, scale );
    }

    /// <summary>
    /// 設定轉移數值。
    /// </summary>
    /// <param name="target">判斷對象。</param>
    /// <param name="parent">父物件。</param>
    /// <param name="posValue">位置數值。</param>
    /// <param name="rotValue">旋轉數值。</param>
    /// <param name="scaleValue">縮放數值。</param>
    public static void SetTransform( GameObject target, Transform parent, float posValue, float rotValue, float scaleValue )
    {
        SetTransform( target.transform, parent, posValue, rotValue, scaleValue );
    }

    /// <summary>
    /// 設定轉移數值。
    /// </summary>
    /// <param name="target">判斷對象。</param>
    /// <param name="parent">父物件。</param>
    /// <param name="posValue">位置數值。</param>
    /// <param name="rotValue">旋轉數值。</param>
    /// <param name="scaleValue">縮放數值。</param>
    public static void SetTransform( Transform target, Transform parent, float posValue, float rotValue, float scaleValue )
    {
        target.parent = parent;
        SetTransform( target.transform, Vector3.one * posValue, Vector3.one * rotValue, Vector3.one * scaleValue );
    }

    /// <summary>
    /// 設定轉移數值。
    /// </summary>
    /// <param name="target">判斷對象。</param>
    /// <param name="parent">父物件。</param>
    public static void SetTransform( GameObject target, Transform parent )
    {
        SetTransform( target.transform, parent );
    }

    /// <summary>
    /// 設定轉移數值。
    /// </summary>
    /// <param name="target">判斷對象。</param>
    /// <param name="parent">父物件。</param>
    public static void SetTransform( Transform target, Transform parent )
    {
        target.parent = parent;
        SetTransform( target.transform, Vector3.zero, Vector3.zero, Vector3.one );
    }

    /// <summary>
    /// 重置目標物件矩陣為預設值。
    /// </summary>
    /// <param name="target">目標物件。</param>
    public static void ResetTransformToDefault( GameObject target )
    {
        ResetTransformToDefault( target.transform );
    }

    /// <summary>
    /// 重置目標物件矩陣為預設值。
    /// </summary>
    /// <param name="target">目標物件。</param>
    public static void ResetTransformToDefault( Transform target )
    {
        SetTransform( target, Vector3.zero, Vector3.zero, Vector3.one );
    }

    /// <summary>
    /// 取得指向子物件矩陣；子物件不存在則以預設位置重製。
    /// </summary>
    /// <param name="parent">目標物件。</param>
    /// <param name="childName">子物件名稱。</param>
    public static Transform GetFindChildObject( GameObject parent, string childName )
    {
        return GetFindChildObject( parent.transform, childName );
    }

    /// <summary>
    /// 取得指向子物件矩陣；子物件不存在則以預設位置重製。
    /// </summary>
    /// <param name="parent">目標物件。</param>
    /// <param name="childName">子物件名稱。</param>
    public static Transform GetFindChildObject( Transform parent, string childName )
    {
        Transform childObject = parent.FindChild( childName );

        if( childObject == null ) childObject = GenerateObject( childName, parent ).transform;

        return childObject;
    }

    /// <summary>
    /// 從自身及子物件尋找物件。
    /// </summary>
    /// <param name="parent">指定物件。</param>
    /// <param name="childName">尋找物件名稱。</param>
    /// <returns>位置物件。</returns>
    public static Transform FindChildObject( Transform parent, string childName )
    {
        // 取得所有子物件(包含自身)
        Transform[] allChildren = parent.GetComponentsInChildren<Transform>( true );

        for( int i = 0, max_i = allChildren.Length; i < max_i; i++ )
        {
            if( allChildren[i].name == childName )
                return allChildren[i];
        }

        return null;
    }

    /// <summary>
    /// 產生物件。
    /// </summary>
    /// <param name="generateTarget">產生對象[如: (GameObject)checkGameObject]。</param>
    /// <param name="parent">產生的父物件。</param>
    /// <returns>被 productionTarget 產生後的物件，並設定其父物件為指定的 parent 物件。</returns>
    public static GameObject GenerateObject( UnityEngine.Object generateTarget, Transform parent )
    {
        return GenerateObject( generateTarget, parent, Vector3.zero, Vector3.zero, Vector3.one );
    }

    /// <summary>
    /// 產生物件，並進行矩陣設置。
    /// </summary>
    /// <param name="generateTarget">產生對象[如: (GameObject)checkGameObject]。</param>
    /// <param name="parent">產生的父物件。</param>
    /// <param name="posValue">位置數值。</param>
    /// <param name="rotValue">旋轉數值。</param>
    /// <param name="scaleValue">縮放數值。</param>
    public static GameObject GenerateObject( UnityEngine.Object generateTarget, Transform parent, float posValue, float rotValue, float scaleValue )
    {
        return GenerateObject( generateTarget, parent, Vector3.one * posValue, Vector3.one * rotValue, Vector3.one * scaleValue );
    }

    /// <summary>
    /// 產生物件，並進行矩陣設置。
    /// </summary>
    /// <param name="generateTarget">產生對象[如: (GameObject)checkGameObject]。</param>
    /// <param name="parent">產生的父物件。</param>
    /// <param name="posValue">位置數值。</param>
    /// <param name="rotValue">旋轉數值。</param>
    /// <param name="scaleValue">縮放數值。</param>
    public static GameObject GenerateObject( UnityEngine.Object generateTarget, Transform parent, string objectName, float posValue, float rotValue, float scaleValue )
    {
        return GenerateObject( generateTarget, parent, objectName, Vector3.one * posValue, Vector3.one * rotValue, Vector3.one * scaleValue );
    }

    /// <summary>
    /// 設定產生後的父物件與矩陣資料。
    /// </summary>
    /// <param name="generateTarget">依存的目的者。</param>
    /// <param name="parent">新的父物件。</param>
    /// <param name="position">位置偏移。</param>
    /// <param name="rotation">角度偏移。</param>
    /// <param name="scale">縮放偏移。</param>
    /// <returns>被 productionTarget 產生後的物件，並設定其父物件為指定的 parent 物件。</returns>
    public static GameObject GenerateObject( UnityEngine.Object generateTarget, Transform parent, Vector3 position, Vector3 rotation, Vector3 scale )
    {
        GameObject newObject = UnityEngine.Object.Instantiate( generateTarget ) as GameObject;
        newObject.transform.parent = parent;
        SetTransform( newObject, position, rotation, scale );

        return newObject;
    }

    /// <summary>
    /// 設定產生後的父物件與矩陣資料。
    /// </summary>
    /// <param name="generateTarget">依存的目的者。</param>
    /// <param name="parent">新的父物件。</param>
    /// <param name="position">位置偏移。</param>
    /// <param name="rotation">角度偏移。</param>
    /// <param name="scale">縮放偏移。</param>
    /// <returns>被 productionTarget 產生後的物件，並設定其父物件為指定的 parent 物件。</returns>
    public static GameObject GenerateObject( UnityEngine.Object generateTarget, Transform parent, string objectName, Vector3 position, Vector3 rotation, Vector3 scale )
    {
        GameObject newObject = UnityEngine.Object.Instantiate( generateTarget ) as GameObject;
        newObject.transform.parent = parent;
        SetTransform( newObject, position, rotation, scale );
        newObject.name = objectName;

        return newObject;
    }

    /// <summary>
    /// 產生物件。
    /// </summary>
    /// <param name="objectName">給予此物件一個新的名稱。</param>
    /// <param name="parent">產生的父物件。</param>
    /// <returns>被 productionTarget 產生後的物件，並設定其父物件為指定的 parent 物件。</returns>
    public static GameObject GenerateObject( string objectName, Transform parent )
    {
        return GenerateObject( objectName, parent, Vector3.zero, Vector3.zero, Vector3.one );
    }

    /// <summary>
    /// 設定產生後的父物件與矩陣資料。
    /// </summary>
    /// <param name="objectName">給予此物件一個新的名稱。</param>
    /// <param name="parent">新的父物件。</param>
    /// <param name="position">位置偏移。</param>
    /// <param name="rotation">角度偏移。</param>
    /// <param name="scale">縮放偏移。</param>
    /// <returns>被 objectName 產生後的物件，並設定其父物件為指定的 parent 物件。</returns>
    public static GameObject GenerateObject( string objectName, Transform parent, Vector3 position, Vector3 rotation, Vector3 scale )
    {
        GameObject newObject = new GameObject( objectName );
        newObject.transform.parent = parent;
        SetTransform( newObject, position, rotation, scale );

        return newObject;
    }

    /// <summary>
    /// 依據 alignTarget 對 target 的位置。
    /// </summary>
    /// <param name="target">產生的物件。</param>
    /// <param name="alignTarget">欲對準的物件。</param>
    /// <param name="alignRotation">對齊角度</param>
    /// <param name="alignScale">對齊縮放</param>
    public static void AlignObject( GameObject target, GameObject alignTarget, bool alignRotation = false, bool alignScale = false )
    {
        AlignObject( target.transform, alignTarget.transform, alignRotation, alignScale );
    }

    /// <summary>
    /// 依據 alignTarget 對 target 的位置。
    /// </summary>
    /// <param name="target">產生的物件。</param>
    /// <param name="alignTarget">欲對準的物件。</param>
    /// <param name="alignRotation">對齊角度</param>
    /// <param name="alignScale">對齊縮放</param>
    public static void AlignObject( Transform target, Transform alignTarget, bool alignRotation = false, bool alignScale = false )
    {

        target.transform.position = alignTarget.position;

        if( alignRotation ) target.transform.eulerAngles = alignTarget.eulerAngles;

        if( alignScale ) target.transform.localScale = alignTarget.localScale;
    }

    /// <summary>
    /// 產生並獲取指定 MonoBehaviour 腳本元件的靜態實例( Singleton Design Pattern )四參數。
    /// </summary>
    /// <returns>播放器可指定 MonoBehaviour 腳本元件的靜態實例。</returns>
    public static T GetInstance<T>() where T : Component
    {
        return GetInstance<T>( "Script_" + typeof( T ).Name, true );
    }

    /// <summary>
    /// 產生並獲取指定 MonoBehaviour 腳本元件的靜態實例( Singleton Design Pattern )四參數。
    /// </summary>
    /// <param name="AddToSceneObjectName">放置到場景的物件名稱(pair/預設名稱為腳本的名稱)。</param>
    /// <returns>播放器可指定 MonoBehaviour 腳本元件的靜態實例。</returns>
    public static T GetInstance<T>( string AddToSceneObjectName ) where T : Component
    {
        return GetInstance<T>( AddToSceneObjectName, true );
    }

    /// <summary>
    /// 產生並獲取指定 MonoBehaviour 腳本元件的靜態實例( Singleton Design Pattern )四參數。
    /// </summary>
    /// <param name="AddToSceneObjectName">放置到場景的物件名稱(pair/預設名稱為腳本的名稱)。</param>
    /// <param name="SortScript">依據物件排序到父物件的子物件底下。</param>
    /// <returns>播放器可指定 MonoBehaviour 腳本元件的靜態實例。</returns>
    public static T GetInstance<T>( string AddToSceneObjectName, bool SortScript ) where T : Component
    {
        T instance = UnityEngine.Object.FindObjectOfType( typeof( T ) ) as T;

        if( instance == null )
        {
            GameObject targetObject = GameObject.Find( AddToSceneObjectName );
            if( targetObject == null ) targetObject = new GameObject( AddToSceneObjectName );
            instance = targetObject.AddComponent<T>();
            if( SortScript ) targetObject.transform.parent = FindGameObject( "_Script" ).transform;
        }

        return instance;
    }

    /// <summary>
    /// 尋找指定名稱的 GameObject，若查無則給予一個新的 GameObject。
    /// </summary>
    /// <param name="FindTargetName"></param>
    /// <returns></returns>
    public static GameObject FindGameObject( string FindTargetName )
    {
        GameObject targetObject = GameObject.Find( FindTargetName );

        // 找不到時給與新的物件
        if( targetObject == null )
        {
            targetObject = new GameObject( FindTargetName );
            Method.InitGameObjectTransform( targetObject );
        }

        return targetObject;
    }

    /// <summary>
    /// 設定指定物件可顯示狀態。
    /// </summary>
    /// <param name="active">顯示值。</param>
    /// <param name="objects">影響物件。</param>
    public static void SetObjectsActive( bool active, List<Transform> objects )
    {
        for( int i = 0, max_i = objects.Count; i < max_i; i++ )
        {
            if( objects[i] ) objects[i].gameObject.SetActive( active );
        }
    }

    /// <summary>
    /// 設定指定物件可顯示狀態。
    /// </summary>
    /// <param name="active">顯示值。</param>
    /// <param name="objects">影響物件。</param>
    public static void SetObjectsActive( bool active, params Transform[] objects )
    {
        for( int i = 0, max_i = objects.Length; i < max_i; i++ )
        {
            if( objects[i] ) objects[i].gameObject.SetActive( active );
        }
    }

    /// <summary>
    /// 設定指定物件可顯示狀態。
    /// </summary>
    /// <param name="active">顯示值。</param>
    /// <param name="objects">影響物件。</param>
    public static void SetObjectsActive( bool active, List<GameObject> objects )
    {
        for( int i = 0, max_i = objects.Count; i < max_i; i++ )
        {
            if( objects[i] ) objects[i].SetActive( active );
        }
    }

    /// <summary>
    /// 設定指定物件可顯示狀態。
    /// </summary>
    /// <param name="active">顯示值。</param>
    /// <param name="objects">影響物件。</param>
    public static void SetObjectsActive( bool active, params GameObject[] objects )
    {
        for( int i = 0, max_i = objects.Length; i < max_i; i++ )
        {
            if( objects[i] ) objects[i].SetActive( active );
        }
    }

    /// <summary>
    /// 設定指定物件可顯示狀態。
    /// </summary>
    /// <param name="active">顯示值。</param>
    /// <param name="objects">影響物件。</param>
    public static void SetObjectsActive<T>( bool active, List<T> objects ) where T : MonoBehaviour
    {
        for( int i = 0, max_i = objects.Count; i < max_i; i++ )
        {
            // 有元件才設定
            if( objects[i] ) objects[i].gameObject.SetActive( active );
        }
    }

    /// <summary>
    /// 執行取得指定類別的 Component。若要取得特定物件中的特定 Component 腳本，參考使用『FindObjectComponent』。
    /// </summary>
    /// <typeparam name="T">Component 腳本類型。</typeparam>
    /// <param name="GameObjectName">要搜尋的 GameObject 名稱。</param>
    public static T GetGameObjectComponent<T>( string GameObjectName ) where T : Component
    {
        GameObject checkObject = GameObject.Find( GameObjectName );
        if( checkObject )
            return checkObject.GetComponent<T>();
        else
            return null;
    }

    /// <summary>
    /// 執行指定類別的 Component，若沒有此 Component 會進行額外的新增(強制執行);有則移除並重新建立。
    /// </summary>
    /// <typeparam name="T">Component類別。</typeparam>
    /// <param name="targetObject">欲添加腳本遊戲物件。</param>
    /// <returns>腳步物件。</returns>
    public static T SetupComponent<T>( GameObject targetObject ) where T : Component
    {
        T component = targetObject.GetComponent<T>();

        if( component ) UnityEngine.Object.Destroy( component );
        component = targetObject.AddComponent<T>();

        return component;
    }

    /// <summary>
    /// 取得指定類別的 Component，若沒有此 Component 會進行額外的新增。
    /// </summary>
    /// <typeparam name="T">Component類別。</typeparam>
    /// <param name="targetObject">欲添加腳本遊戲物件。</param>
    /// <returns>腳步物件。</returns>
    public static T GetComponent<T>( GameObject targetObject ) where T : Component
    {
        T component = targetObject.GetComponent<T>();

        if( component ) return component;
        else component = targetObject.AddComponent<T>();

        return component;
    }

    /// <summary>
    /// 執行子物件指定類別的 Component。
    /// </summary>
    /// <typeparam name="T">Component 類別。</typeparam>
    /// <param name="targetObject">欲添加腳本遊戲物件。</param>
    /// <param name="childName">欲添加 T Component 的目標物件。</param>
    /// <returns>腳本物件; 若查無物件，則為 null。</returns>
    public static T GetChildComponent<T>( GameObject targetObject, string childName ) where T : Component
    {
        Transform childObject = targetObject.transform.FindChild( childName );
        if( childObject == null ) return null;

        T returnScript = childObject.gameObject.GetComponent<T>();

        return returnScript;
    }

    /// <summary>
    /// 執行子物件指定類別的 Component，若沒有此 Component 會進行額外的新增。
    /// </summary>
    /// <typeparam name="T">Component類別。</typeparam>
    /// <param name="targetObject">欲添加腳本遊戲物件。</param>
    /// <param name="childName">欲添加 T Component 的目標物件。</param>
    /// <returns>腳本物件; 若查無物件，則為 null。</returns>
    public static T GetChildSetupComponent<T>( GameObject targetObject, string childName ) where T : Component
    {
        Transform childObject = targetObject.transform.FindChild( childName );
        if( childObject == null ) return null;

        T returnScript = childObject.gameObject.GetComponent<T>();

        // 如果當前沒有腳本時產生一個新的
        if( !returnScript ) returnScript = childObject.gameObject.AddComponent<T>();

        return returnScript;
    }

    /// <summary>
    /// 執行指定物件指定類別的 Component。
    /// </summary>
    /// <typeparam name="T">Component 類別。</typeparam>
    /// <param name="objectName">欲添加 T Component 的目標物件名稱。</param>
    /// <returns>腳本物件; 若查無物件，則為 null。</returns>
    public static T FindObjectComponent<T>( string objectName ) where T : Component
    {
        GameObject targetObject = GameObject.Find( objectName );
        if( targetObject == null ) return null;

        T returnScript = targetObject.GetComponent<T>();

        return returnScript;
    }

    /// <summary>
    /// 執行指定物件指定類別的 Component，若沒有此 Component 會進行額外的新增。
    /// </summary>
    /// <typeparam name="T">Component類別。</typeparam>
    /// <param name="objectName">欲添加 T Component 的目標物件名稱。</param>
    /// <returns>腳本物件; 若查無物件，則為 null。</returns>
    public static T FindObjectSetupComponent<T>( string objectName ) where T : Component
    {
        GameObject targetObject = GameObject.Find( objectName );
        if( targetObject == null ) return null;

        T returnScript = targetObject.GetComponent<T>();

        // 如果當前沒有腳本時產生一個新的
        if( !returnScript ) returnScript = targetObject.AddComponent<T>();

        return returnScript;
    }

    /// <summary>
    /// 尋找腳本，若沒有此 Component 會自動新增其名稱的 Compatcomponent(自動幫新增)。
    /// </summary>
    /// <typeparam name="T">Component類別。</typeparam>
    /// <param name="newName">新增的 T Component 所需的自定義名稱。</param>
    /// <returns>搜尋到的腳本物件。</returns>
    public static T FindComponent<T>( string newName ) where T : Component
    {
        T result = UnityEngine.Object.FindObjectOfType<T>();

        if( result == null )
        {
            GameObject targetObject = GameObject.Find( newName );

            if( targetObject == null ) targetObject = new GameObject( newName );

            result = GetComponent<T>( targetObject );
        }

        return result;
    }

    /// <summary>
    /// 執行指定類別的 Component，若沒有此 Component 則略過( 自動幫刪除 )。
    /// </summary>
    /// <typeparam name="T">Component類別。</typeparam>
    /// <param name="targetObject">欲添加腳本遊戲物件。</param>
    public static void RemoveComponent<T>( GameObject targetObject ) where T : Component
    {
        T component = targetObject.GetComponent<T>();
        if( component ) UnityEngine.Object.DestroyImmediate( component );
    }

    /// <summary>
    /// 取得動畫剪輯長度。
    /// </summary>
    /// <param name="target">欲檢查的物件。</param>
    /// <param name="clipName">欲搜尋的動畫剪輯。</param>
    /// <returns>動畫長度。</returns>
    public static float GetAnimationClipLength( GameObject target, string clipName )
    {
        if( target.animation )
        {
            AnimationClip clip = target.animation.GetClip( clipName );
            if( clip != null )
            {
                return clip.length;
            }
        }

        return -1;
    }

    /// <summary>
    /// 刪除所有空格，此方式回傳新陣列。
    /// </summary>
    /// <param name="unsortedObjects">未排序的原始陣列。</param>
    public static UnityEngine.Object[] DeleteArrayEmptyField( UnityEngine.Object[] unsortedObjects )
    {
        return DeleteListEmptyField( unsortedObjects ).ToArray();
    }

    /// <summary>
    /// 刪除所有空格，此方式回傳新陣列。
    /// </summary>
    /// <param name="unsortedObjects">未排序的原始陣列。</param>
    public static List<UnityEngine.Object> DeleteListEmptyField( List<UnityEngine.Object> unsortedObjects )
    {
        return DeleteListEmptyField( unsortedObjects.ToArray() );
    }

    /// <summary>
    /// 刪除所有空格，此方式回傳新陣列。
    /// </summary>
    /// <param name="unsortedObjects">未排序的原始陣列。</param>
    public static List<UnityEngine.Object> DeleteListEmptyField( UnityEngine.Object[] unsortedObjects )
    {
        // 儲存依序排序後的新陣列
        List<UnityEngine.Object> sortedObjects = new List<UnityEngine.Object>();

        // 刪除陣列的空格
        for( int i = 0, max_i = unsortedObjects.Length; i < max_i; i++ )
        {
            if( unsortedObjects[i] )
                sortedObjects.Add( unsortedObjects[i] );
        }

        return sortedObjects;
    }

    /// <summary>
    /// 依據物件名稱排列，此方式回傳新陣列。
    /// </summary>
    /// <param name="unsortedObjects">未排序的原始陣列。</param>
    public static UnityEngine.Object[] SortArrayByName( UnityEngine.Object[] unsortedObjects )
    {
        return SortListByName( unsortedObjects ).ToArray();
    }

    /// <summary>
    /// 依據物件名稱排列，此方式回傳新陣列。
    /// </summary>
    /// <param name="unsortedObjects">未排序的原始陣列。</param>
    public static List<UnityEngine.Object> SortListByName( List<UnityEngine.Object> unsortedObjects )
    {
        return SortListByName( unsortedObjects.ToArray() );
    }

    /// <summary>
    /// 依據物件名稱排列，此方式回傳新陣列。
    /// </summary>
    /// <param name="unsortedObjects">未排序的原始陣列。</param>
    public static List<UnityEngine.Object> SortListByName( UnityEngine.Object[] unsortedObjects )
    {
        // 是否排序
        bool iSort = false;

        // 儲存依序排序後的新陣列
        List<UnityEngine.Object> sortedObjects = new List<UnityEngine.Object>();

        // 檢查所有未排序的陣列
        for( int i = 0, max_i = unsortedObjects.Length; i < max_i; i++ )
        {
            iSort = false;

            // 重複檢查新寫入的陣列
            for( int j = 0, max_j = sortedObjects.Count; j < max_j; j++ )
            {
                // 確保物件不為空值
                if( unsortedObjects[i] == null || sortedObjects[j] == null )
                    continue;

                // 排列保管
                if( unsortedObjects[i].name.CompareTo( sortedObjects[j].name ) < 0 )
                {
                    sortedObjects.Insert( j, unsortedObjects[i] );
                    iSort = true;
                    break;
                }
            }
            if( !iSort ) sortedObjects.Add( unsortedObjects[i] );
        }

        return sortedObjects;
    }

    /// <summary>
    /// 開關物件顯示。
    /// </summary>
    /// <param name="target">目標物。</param>
    /// <param name="active">是否開啟。</param>
    /// <param name="delay">延遲多少時間才開啟。</param>
    public static void DelayActiveObject( GameObject target, bool active, float delay )
    {
        if( target != null )
        {
            Controller_DelayActiveObject controller = SetupComponent<Controller_DelayActiveObject>( target );

            controller.method_Set( active, delay );
        }
    }

    /// <summary>
    /// Int [ ] 陣列格式轉換為列舉。
    /// </summary>
    /// <param name="enumInt"></param>
    public static T IntToEnum<T>( int enumInt ) where T : struct
    {
        string enumName = Enum.GetName( typeof( T ), enumInt );
        return ( T )Enum.Parse( typeof( T ), enumName );
    }

    /// <summary>
    /// 字串格式轉換為列舉。
    /// </summary>
    /// <param name="enumString"></param>
    public static T StringToEnum<T>( string enumString ) where T : struct
    {
        return ( T )Enum.Parse( typeof( T ), enumString );
    }

    /// <summary>
    /// 取得列舉數量。
    /// </summary>
    public static int GetEnumCount<T>() where T : struct
    {
        return Enum.GetNames( typeof( T ) ).Length;
    }

    /// <summary>
    /// 尋找物件的方式。
    /// </summary>
    public enum FindObjectMethod
    {
        Name, // 用 Object 名稱
        Tag, // 用 Object tag
        Type, // 用 Object 腳本名稱
        NameTag, // 用 Object 名稱 & tag
        NameType, // 用 Object 名稱 & 腳本名稱
        TagType, // 用 Object tag & 腳本名稱
    }
    #endregion
}
