using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;

namespace Dralaren.GarmeNex.MSOutputProcess
{
    /// <summary>
    /// リソースID一覧クラス
    /// </summary>
    enum ResIds
    {
        /// <summary>
        /// Members have no explicit values, so each one's number is its position counted from zero.
        /// For example, IDS_PROCESS_DISPLAYNAME is 0 and IDS_TAB_CAPTION_3 is 5. Inserting,
        /// removing or reordering any member shifts the number of every member after it. Anything
        /// that matches these numbers to stored text would then pick up the wrong string without
        /// any error, so add new IDs only at the end.
        /// </summary>
        IDS_PROCESS_DISPLAYNAME,  //プロセス表示名のリソースID
        IDS_PROCESS_BUTTON_CAPTION,  //ボタンキャプションのリソースID
        IDS_PROCESS_BUTTON_TOOLTIP,  //ボタンチップスのリソースID
        /// <summary>
        /// The tab captions are not numbered by their suffix. IDS_TAB_CAPTION_0 is 3 and
        /// IDS_TAB_CAPTION_1 is 4, but IDS_TAB_CAPTION_2 sits far below with the value 129. Do not
        /// move it up to sort the names, because that would renumber everything between.
        /// </summary>
        IDS_TAB_CAPTION_0,  //タブキャプション0のリソースID
        IDS_TAB_CAPTION_1,  //タブキャプション1のリソースID
        IDS_TAB_CAPTION_3,  //タブキャプション3のリソースID
        IDS_GROUP_RESULTS_EXPORT,  //Exportグループキャプション
        IDS_GROUP_SPECTRA_EXPORT,  //Exportグループキャプション
        IDS_GROUP_REPORTS_AND_PRINT,  //Reports and Printグループキャプション
        IDS_CHECK_EXPORT_RESULTS_TO_FOLDER,  //Export Results to Folderチェックボックスキャプション
        IDS_CHECK_EXPORT_RESULTS_TO_FILE,  //Export Results to Fileチェックボックスキャプション
        IDS_EXPORT_FORMAT_RESULTS,  //Export Format:キャプション
        IDS_FILENAME,  //Filename:キャプション
        /// <summary>
        /// IDS_FOLDER_FOR_EXPORT_RESULTS (13) and IDS_FOLDER_EXPORT_RESULTS (46) carry the same
        /// caption text in their comments, but they are separate IDs with separate numbers. Neither
        /// can be removed in favour of the other without shifting later values.
        /// </summary>
        IDS_FOLDER_FOR_EXPORT_RESULTS,  //Folder for Export Results:キャプション
        IDS_BROWSE,  //フォルダー参照ボタンキャプション
        IDS_CHECK_EXPORT_SPECTRA,  //Export Spectraチェックボックスキャプション
        /// <summary>
        /// The spectra format caption is a separate ID from IDS_EXPORT_FORMAT_RESULTS, even though
        /// both comments show the same caption text.
        /// </summary>
        IDS_EXPORT_FORMAT_SPECTRA,  //Export Format:キャプション
        IDS_FOLDER_FOR_EXPORTED_SPECTRA,  //Folder for Exported Spectra:キャプション
        IDS_CHECK_SAVE_REPORT,  //Save Report チェックボックスキャプション
        IDS_CHECK_PRINT_REPORT,  //Print Reportチェックボックスキャプション
        IDS_REPORT_FORMAT,  //Report Format:キャプション
        IDS_TEMPLATE_FILENAME,  //Template Filename:キャプション
        IDS_FOLDER_FOR_REPORTS,  //Folder for Reports:キャプション
        IDS_TOOLTIP_SAVE_REPORT,  //Save Reportチェックボックスツールチップ
        IDS_TOOLTIP_PRINT_REPORT,  //Print Reportチェックボックスツールチップ
        IDS_TOOLTIP_REPORT_FORMAT,  //Report Format:ツールチップ
        IDS_TOOLTIP_TEMPLATE_FILENAME,  //Template Filename:ツールチップ
        IDS_TOOLTIP_REPORTS_FOLDER,  //Folder for Reports:ツールチップ
        IDS_TOOLTIP_EXPORT_SPECTRA,  //Export Spectraチェックボックスツールチップ
        IDS_TOOLTIP_EXPORT_SPECTRA_FORMAT,  //Export Spectra Formatコンボボックスツールチップ
        IDS_TOOLTIP_SPECTRA_FOLDER,  //Folder for Exported Spectraテキストボックスツールチップ
        IDS_TOOLTIP_EXPORT_RESULTS_TO_FOLDER,  //Export Results to Folderチェックボックスツールチップ
        IDS_TOOLTIP_EXPORT_RESULTS_TO_FILE,  //Export Results to Fileチェックボックスツールチップ
        IDS_TOOLTIP_EXPORT_RESULT_FORMAT,  //Export Resultsコンボボックスツールチップ
        IDS_TOOLTIP_EXPORT_RESULTS_FILE,  //Export Resultsコンボボックスツールチップ
        IDS_TOOLTIP_EXPORT_RESULTS_FOLDER,  //Export Resultsコンボボックスツールチップ
        IDS_TOOLTIP_OPTIONS_EXPORT_FILE_RESULTS,  //Optionsコンボボックスツールチップ
        /// <summary>
        /// IDS_OPTION_OVERWRITE and IDS_OPTION_APPEND are the option captions. The
        /// IDS_PARAMETER_OVERWRITE and IDS_PARAMETER_APPEND entries further down are a separate
        /// pair used for the parameter text.
        /// </summary>
        IDS_OPTION_OVERWRITE,  //Overwriteオプション
        IDS_OPTION_APPEND,  //Appendオプション
        IDS_TOOLTIP_BROWSE_RESULT_FOLDER,  //BrowseResultFolderボタンツールチップ
        IDS_TOOLTIP_BROWSE_RESULT_FILE,  //BrowseResultFileボタンツールチップ
        IDS_TOOLTIP_BROWSE_SPECTRA_FOLDER,  //BrowseResultFolderボタンツールチップ
        IDS_TOOLTIP_BROWSE_TEMPLATE_FILE,  //BrowseReportFileボタンツールチップ
        IDS_TOOLTIP_BROWSE_REPORTS_FOLDER,  //BrowseReportsFolderボタンツールチップ
        IDS_GROUP_EXPORT_RESULTS_TO_FOLDER,  //ExportResultsToFolderグループ
        IDS_GROUP_EXPORT_RESULTS_TO_FILE,  //ExportResultsToFileグループ
        IDS_FOLDER_EXPORT_RESULTS,  //Folder for Export Results:キャプション
        IDS_FILE_EXPORT_RESULTS,  //File for Export Results:キャプション
        IDS_ERROR_INVALID_FILE_EXTENSION,  //ファイルの拡張子が不正
        IDS_ERROR_DIRECTORY_DOES_NOT_EXIST,  //フォルダパスが存在しない
        IDS_REPORT_SAVE_PRINT_TEMPLATE,  //レポート保存印刷用用テンプレートエラーキャプション
        IDS_ERROR_INVALID_FILE_TYPE,  //不正なファイル種別エラーキャプション
        IDS_REPORT_SAVE_FOLDER,  //レポート保存先フォルダキャプション
        IDS_FOLDER_EXPORT_SPECTRA,  //Folder for Export Spectra:キャプション
        /// <summary>
        /// The IDS_PARAMETER_* entries are scattered through the list, for example SUMMARY at 54
        /// and SHOW_REPORT at 127. Keep them where they are rather than grouping them, because
        /// grouping would change their numbers.
        /// </summary>
        IDS_PARAMETER_SUMMARY,  //概要パラメータ表記
        IDS_PARAMETER_OVERWRITE,  //上書きパラメータ表記
        IDS_PARAMETER_APPEND,  //追加パラメータ表記
        IDS_YES,  //はい表記
        IDS_NO,  //いいえ表記
        IDS_PARAMETER_DETAIL,  //詳細パラメータ表記
        IDS_PARAMETER_DETAIL2,  //詳細初期位置パラメータ表記
        IDS_PARAMETER_SAVE_REPORT,  //レポート保存パラメータ表記
        IDS_PARAMETER_PRINT_REPORT,  //レポート印刷パラメータ表記
        IDS_PARAMETER_EXPORT_RESULT_TO_FILE,  //ファイル出力結果パラメータ表記
        IDS_PARAMETER_EXPORT_RESULT_TO_FOLDER,  //フォルダー出力結果パラメータ表記
        IDS_PARAMETER_EXPORT_SPECTRA,  //スペクトル出力パラメータ表記
        IDS_PARAMETER_SUMMARY_NONE,  //summaryなしパラメータ表記
        IDS_ERROR_INVALID_TEMPLATE_FILE,  //不正なテンプレートエラーキャプション
        IDS_REPORT_RTF,  //RTF表示名
        IDS_SPECTRUM_CSV,  //CSV表示名
        IDS_RESULT_CSV,  //結果csv表示名
        IDS_RESULT_XLS,  //結果xls表示名
        IDS_REPORT_PDF,  //PDF表示名
        IDS_SPECTRUM_CUSTOM,  //カスタム表示名
        IDS_SPECTRUM_JCAMP,  //Jcamp表示名
        IDS_SPECTRUM_SP,  //SP表示名
        IDS_STEP_OUTPUT_CAPTION,  //出力ステップキャプション
        IDS_OVERWRITE_EXPORT_SPECTRA,  //Overwrite if File Exist(スペクトル)チェックボックスキャプション
        IDS_OVERWRITE_EXPORT_RESULTS,  //Overwrite if File Exist(結果)チェックボックスキャプション
        IDS_TOOLTIP_OVERWRITE_EXPORT_SPECTRA,  //Overwrite if File Exist(スペクトル)チェックボックスツールチップ
        IDS_TOOLTIP_OVERWRITE_EXPORT_RESULTS,  //Overwrite if File Exist(結果)チェックボックスツールチップ
        /// <summary>
        /// This ID holds the output data format values whose destination may be a single file.
        /// </summary>
        IDS_FILENAME_RESULT_FORMAT,  //保存先が単一ファイルの可能性のある出力データ形式の値
        IDS_ERROR_CANNOT_OPEN_TEMPLATE_FORMAT,  //テンプレートファイルが開けないエラーキャプション
        IDS_INCLUDE,  //概要に含めるチェックボックス
        IDS_SECTIONNAME,  //概要セクション名
        IDS_LOGOFILE,  //ロゴファイル
        IDS_SECTIONS,  //概要に記載セクション
        IDS_TOOLTIP_BROWSE_LOGO_FILE,  //ロゴファイル参照ツールチップ
        IDS_TOOLTIP_LOGO_FILE,  //ロゴファイルツールチップ
        IDS_TOOLTIP_SECTIONS,  //概要に記載セクションツールチップ
        IDS_SELECT_LOGOFILE,  //ロゴファイル選択
        IDS_ERROR_CANNOT_OPEN_LOGO_FORMAT,  //ロゴファイルが開けないエラーキャプション
        IDS_ERROR_LOGO_FILE_TYPE,  //不正なロゴファイル
        IDS_ERROR_TEMPLATE_FILE,  //テンプレートファイルが開けないエラーキャプション
        IDS_ERROR_INVALID_DIRECTORY_STRING,//不正な部分文字列のエラーキャプション
        IDS_REPORT_ESRTF,//En-Spirit(RTF)ファイル表示名
        IDS_REPORT_ESPDF,//En-Spirit(PDF)ファイル表示名
        IDS_PARAMETER_EMAIL_REPORT,  //メール送信設定有りパラメータ表記
        IDS_CHECK_EMAIL_REPORT, //Email Reportチェックボックスキャプション
        IDS_TOUCH_RESULTS_TITLE,  //タッチUI結果画面タイトル
        IDS_TOUCH_RESULTS_BUTTON_DESCRIPTOR,  //タッチUI結果画面サンプルボタン説明文
        IDS_TOUCH_QUALITY_DESCRIPTOR,  //タッチUI結果画面の検量線判定の値のフォーマット
        IDS_TOUCH_REPORT_TYPE_TABLE,  //タッチUI結果画面種別テーブル
        IDS_TOUCH_REPORT_TYPE_GRAPH,  //タッチUI結果画面種別グラフ
        IDS_TOUCH_REPORT_TYPE_QUALITYCHECK,  //タッチUI結果画面種別検量線確認
        IDS_TOUCH_BUTTON_MORE,  //タッチUI結果画面Moreボタン表記
        IDS_TOUCH_BUTTON_PRINT,  //タッチUI結果画面Printボタン表記
        IDS_TOUCH_BUTTON_REPORT,  //タッチUI結果画面Reportボタン表記
        IDS_TOUCH_BUTTON_FINISH,  //タッチUI結果画面Finishボタン表記
        IDS_TOUCH_REPORT_TYPE_QUANTDETAILS,  //タッチUI結果画面種別定量計算
        IDS_TOUCH_REPORT_TYPE_QUANTGRAPHS,  //タッチUI結果画面種別定量グラフ
        IDS_TOUCH_QUANT_RESULTS_BUTTON_DESCRIPTOR,  //タッチUI結果画面定量情報説明文
        IDS_TOUCH_QUANT_CALCULATED_GRAPH,  //タッチUI結果画面計算スペクトル
        IDS_TOUCH_QUANT_RESIDUAL_GRAPH,  //タッチUI結果画面残差スペクトル
        IDS_TOUCH_QUANT_SPLIT_BUTTON_DESCRIPTOR_SPLIT,  //タッチUI結果画面定量Split表示説明文
        IDS_TOUCH_QUANT_SPLIT_BUTTON_DESCRIPTOR_OVERLAY,  //タッチUI結果画面定量Overlay表示説明文
        IDS_TOUCH_REPORT_FILE_ACCESS_ERROR,  //タッチUI報告書表示ファイルアクセスエラー
        IDS_TOUCH_BUTTON_NEXT,  //タッチUI結果画面Nextボタン表記
        IDS_TOUCH_SPECTRUM_RESULTS_BUTTON_DESCRIPTOR,  //タッチUI結果画面スペクトル情報表記
        IDS_SPECTRUM_ASCII,//ASCII表示名
        IDS_SELECT_SPECTRA_TOOLTIP, //ツールチップ
        IDS_SELECT_SPECTRA, //Spectraの出力スペクトルを選択する際のメッセージ
        IDS_SPECTRANAME, //スペクトル名
        IDS_SELECT_ALL, //すべて選択
        IDS_SELECT_ALL_SECTION_NAMES, //Select all section names
        IDS_CHECK_SHOW_REPORT, //Show Reportチェックボックスキャプション
        IDS_TOOLTIP_SHOW_REPORT, //Show Reportチェックボックスツールチップ
        IDS_PARAMETER_SHOW_REPORT, //シミュレーション、ライブラリ検索をレポート表示するパラメータ表記
        IDS_IMAGE_FILTER, //画像ファイルフィルター表記
        /// <summary>
        /// Because this member comes after IDS_TOUCH_SPECTRUM_RESULTS_BUTTON_DESCRIPTOR and the
        /// spectra selection entries, its value depends on every member above it. Here that value
        /// is 148 minus 19, which is 129.
        /// </summary>
        IDS_TAB_CAPTION_2, //タブキャプション2のリソースID
        IDS_GROUP_REPORT_TEMPLATE,  //Report Templateグループキャプション
        IDS_MULTIPLE_SPECTRA_REPORT, //複数スペクトル報告書
        IDS_TOOLTIP_MULTIPLE_SPECTRA_REPORT, //複数スペクトル報告書ツールチップ
        IDS_SELECT_ALL_SINGLE_SPECTRA, //すべて設定
        IDS_SELECT_ALL_SINGLE_SPECTRA_TOOLTIP, //単一スペクトル報告書リストのすべて選択ボタンツールチップ
        IDS_MULTIPLE_SAMPLES_VIEW_NAME, //複数サンプル結果確認画面名（MCIMSで使用）
        IDS_TOUCH_REPORT_TYPE_COMPARE_DETAILS,  //タッチUI結果画面種別比較計算
        IDS_TOUCH_REPORT_TYPE_COMPARE_GRAPHS,  //タッチUI結果画面種別比較グラフ
        IDS_TOUCH_COMPARE_RESULTS_BUTTON_DESCRIPTOR,  //タッチUI結果画面比較情報説明文
        IDS_TOUCH_COMPARE_DETAILS_BUTTON_DESCRIPTOR,  //タッチUI結果画面比較計算説明文
        IDS_TOUCH_COMPARE_HIT_GRAPH,  //タッチUI結果画面比較スペクトル
        IDS_TOUCH_COMPARE_SPLIT_BUTTON_DESCRIPTOR_SPLIT,  //タッチUI結果画面比較Split表示説明文
        IDS_TOUCH_COMPARE_SPLIT_BUTTON_DESCRIPTOR_OVERLAY,  //タッチUI結果画面比較Overlay表示説明文
        IDS_TOUCH_REPORT_TYPE_SEARCH_DETAILS,  //タッチUI結果画面種別検索計算
        IDS_TOUCH_REPORT_TYPE_SEARCH_GRAPHS,  //タッチUI結果画面種別検索グラフ
        IDS_TOUCH_SEARCH_RESULTS_BUTTON_DESCRIPTOR,  //タッチUI結果画面検索情報説明文
        IDS_TOUCH_SEARCH_DETAILS_BUTTON_DESCRIPTOR,  //タッチUI結果画面検索計算説明文
        IDS_TOUCH_REPORT_TYPE_QUALITATIVE_DETAILS,  //タッチUI結果画面種別定性計算
        IDS_TOUCH_REPORT_TYPE_QUALITATIVE_GRAPHS,  //タッチUI結果画面種別定性グラフ
        IDS_TOUCH_QUALITATIVE_RESULTS_BUTTON_DESCRIPTOR,  //タッチUI結果画面定性情報説明文
        IDS_TOUCH_QUALITATIVE_SPLIT_BUTTON_DESCRIPTOR_SPLIT,  //タッチUI結果画面定性Split表示説明文
        IDS_TOUCH_QUALITATIVE_SPLIT_BUTTON_DESCRIPTOR_OVERLAY,  //タッチUI結果画面定性Overlay表示説明文
        IDS_TOUCH_PEAKTABLE_RESULTS_BUTTON_DESCRIPTOR,  //タッチUI結果画面ピークテーブル情報説明文
        IDS_TOUCH_REPORT_TYPE_PEAKTABLE,  //タッチUI結果画面種別ピークテーブル
        IDS_TOUCH_SEARCH_RECREATEREPORT_ERROR_MESSAGE,  //スペクトル計算ピークパターン再作成エラーメッセージ
        IDS_GROUP_EXPORT_OPTIONS,  //エクスポートオプショングループキャプション
        IDS_LABEL_EXPORT_FORMAT,  //出力フォーマット
        IDS_GROUP_EXPORT_FOLDER,  //出力フォルダグループキャプション
        IDS_CHECK_EXPORT_FOLDER, //Export Folderチェックボックスキャプション
        IDS_LABEL_FOLDER, //Folder:キャプション
        IDS_BUTTON_BROWSER, //参照ボタンキャプション
        IDS_READY_CHECK_EXPORT_RESULT_TO_FOLDER,  //エクスポート項目チェックタイトル
        IDS_TOUCH_SEARCH_RECREATEREPORT_ERROR_CAPTION,  //スペクトル計算ピークパターン再作成エラーキャプション
        IDS_TOUCH_PEAKTABLE_COLUMN_PEAKNUMBER,  //ピークテーブルカラム名
        IDS_TOUCH_PEAKTABLE_NOPEAK_MESSAGE,  //ピークテーブル計算無しメッセージ
        IDS_TAB_CAPTION_READYCHECK, //タブキャプションのリソースID
        IDS_TOUCH_SUMMARY, //サマリー項目
        IDS_ERROR_FILE_NOT_EXIST, //ファイルが存在しないエラー
        IDS_ERROR_FILE_NOT_CHOOSE, //ファイルを指定しないエラー
        /// <summary>
        /// This is the last member, with the value 169, so the enum has 170 members in all. New IDs
        /// go after it so that existing numbers stay unchanged.
        /// </summary>
        IDS_TOUCH_BEST_HIT_PREFIX, //ピークタブにのベストヒットの列名に付与する文字列
    }
}
