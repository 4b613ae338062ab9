/*
 * Replaces the default English text and fonts with Japanese versions for every member except
 * AppTitle, which is inherited. All the overridden fonts use Meiryo UI, and several sizes and
 * styles differ from the defaults. For example, label1 becomes 9-point bold where the default is
 * 8.25-point regular.
 */
using System.Drawing;

namespace Installer.MyResources
{
	class JapaneseResources : DefaultResources
	{
		#region IMyResources メンバー

		public override string InstallationFailure
		{
			get { return "インストールに失敗しました。\r\nこのエラーを開発元に報告しますか？\r\n「はい」をクリックすると、インストールの失敗に関する専用問い合わせページが開きます。"; }
		}

		/// <summary>
		/// Keeps the single {0} slot on its own line, as the default does, so one argument fills
		/// either language's text.
		/// </summary>
		public override string InstallationSuccessful
		{
			get { return "インストールは成功しました。\r\n\r\n本ソフトウェアをご使用になる前に、必ず使用許諾条件を確認して同意してください。使用許諾条件は次行のファイルに記載されています。\r\n{0}\r\n\r\n本ソフトウェアを使用された場合、使用許諾条件に同意されたものと見なします。\r\nこのダイアログを閉じると、使用許諾条件が書かれたファイルの場所が開きます。"; }
		}

		public override string NotValidMT4Installation
		{
			get { return "指定された場所から MT4 のインストールを検出できませんでした。"; }
		}

		public override string MT4InstallationAlreadyAdded
		{
			get { return "このインストール場所は追加済みです。"; }
		}

		public override string Form1_Title
		{
			get { return "CR1対応版インジケーター インストーラー"; }
		}

		/// <summary>
		/// Word order differs from English, but {0} and {1} stay in the same argument positions, so
		/// callers pass the same values. The access key is written as (&amp;I) after the text.
		/// </summary>
		public override string Form1_buttonInstall_Text
		{
			get { return "チェックした MT4 に {0} {1} をインストールする (&I)"; }
		}

		public override string Form1_columnHeader1_Text
		{
			get { return "MetaTrader 4 (データフォルダ名)"; }
		}

		public override string Form1_columnHeader4_Text
		{
			get { return "CR1バージョン"; }
		}

		public override string Form1_label1_Text
		{
			get { return "CR1 インストール状況"; }
		}

		public override string Form1_label2_Text
		{
			get { return "MT4 が動作しています。\nすべてのMT4を終了してからもう一度インストーラーを起動してください。"; }
		}

		public override string Form1_buttonManuallyAddAnotherInstallation_Text
		{
			get { return "他のMT4を手動で追加する...(&A)"; }
		}

		public override string Form1_buttonIgnoreMt4Running_Text
		{
			get { return "警告を無視してインストールを続行する(&F)"; }
		}

		public override string Cr1VersionTooOldTooltipText
		{
			get { return "CR1がインストールされていないか、CR1のバージョンがCR1対応版インジケータよりも古いため、このMetaTrader 4にはインストールできません。"; }
		}

		public override string Form1_buttonSelectAll_Text
		{
			get { return "全て選択(&S)"; }
		}

		public override string Form1_buttonUnselectAll_Text
		{
			get { return "全選択解除(&N)"; }
		}

		/// <summary>
		/// {0} comes first here, and one argument still fills it.
		/// </summary>
		public override string Form1_InitialPageTitleHowDoYouWantToInstall
		{
			get { return "{0} をインストールする方法をお選びください"; }
		}

		public override string Form1_InitialPageEasyInstallationButton
		{
			get { return "簡単インストール【推奨】 (&E)"; }
		}

		/// <summary>
		/// Contains {0} twice, and the first argument fills both. The default English text has no
		/// slot, so formatting with one argument works for either language.
		/// </summary>
		public override string Form1_InitialPageEasyInstallationDescription
		{
			get { return "次のような理由がない限りは、簡単インストールをお選びください。\r\n・MT4を複数インストールしていて、個別に{0}をインストールするMT4を指定したい場合\r\n・MT4をポータブルインストールしている場合\r\n簡単インストールでは、インストール済みのMetaTrader 4 (MT4)を自動検出し、全てのMT4に{0}をインストールします。"; }
		}

		public override string Form1_InitialPageExpertInstallationButton
		{
			get { return "条件を指定してインストール (&X)"; }
		}

		public override Font Form1_buttonInstall_Font
		{
			get { return new Font("Meiryo UI", 10F, FontStyle.Bold); }
		}

		public override Font Form1_listview1_Font
		{
			get { return new Font("Meiryo UI", 9F); }
		}

		public override Font Form1_label1_Font
		{
			get { return new Font("Meiryo UI", 9F, FontStyle.Bold); }
		}

		/// <summary>
		/// Set to 12-point, smaller than the default 16-point; its text has an explicit \n line
		/// break.
		/// </summary>
		public override Font Form1_label2_Font
		{
			get { return new Font("Meiryo UI", 12F, FontStyle.Bold); }
		}

		public override Font Form1_buttonManuallyAddAnotherInstallation_Font
		{
			get { return new Font("Meiryo UI", 9F); }
		}

		public override Font Form1_labelInstallMethodTitle_Font
		{
			get { return new Font("Meiryo UI", 16F, FontStyle.Bold); }
		}

		public override Font Form1_InitialPageInstallationButtons_Font
		{
			get { return new Font("Meiryo UI", 16F, FontStyle.Bold); }
		}

		public override Font Form1_labelEasyInstallationDescriptions_Font
		{
			get { return new Font("Meiryo UI", 9F); }
		}

		#endregion
	}
}
