namespace CSVsplit
{
    /// <summary>1行分の郵便番号CSVファイルを定義するクラス</summary>
    public class ZipData
    {
        /// <summary>旧郵便番号</summary>
        public string ZipOld { get; set; }
        /// <summary>都道府県コード</summary>
        public string PrefCode { get; set; }

        /// <summary>郵便番号</summary>
        public string Zip { get; set; }

        /// <summary>都道府県名カナ</summary>
        public string PrefKana { get; set; }

        /// <summary>市区町村名カナ</summary>
        public string CityKana { get; set; }

        /// <summary>町域名カナ</summary>
        public string TownKana { get; set; }

        /// <summary>都道府県名漢字</summary>
        public string Pref { get; set; }

        /// <summary>市区町村名漢字</summary>
        public string City { get; set; }

        /// <summary>町域名漢字</summary>
        public string Town { get; set; }

        /// <summary>一町域が二以上の郵便番号で表される場合の表示</summary>
        public string DupleTown { get; set; }

        /// <summary>小字毎に番地が起番されている町域の表示</summary>
        public string ExBanchi { get; set; }

        /// <summary>丁目を有する町域の場合の表示</summary>
        public string ExChome { get; set; }

        /// <summary>一つの郵便番号で二以上の町域を表す場合の表示</summary>
        public string DupleZip { get; set; }

        /// <summary>更新の表示</summary>
        public string ExUpdate { get; set; }

        /// <summary>変更理由</summary>
        public string Reason { get; set; }
    }
}
