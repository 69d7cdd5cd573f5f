using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// アセンブリにより公開される情報を制御するには、
// アセンブリ属性のセットを変更します。

[assembly: AssemblyTitle("お手軽MPEGプレーヤー")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyCompany("サンプル工房")]
[assembly: AssemblyProduct("お手軽MPEG")]
[assembly: AssemblyCopyright("Copyright © サンプル工房 1999　　（プレーヤ部分はMicrosoft Window Media PlayerのActiveXコントロールを利用しています）")]
[assembly: AssemblyTrademark("")]
[assembly: CLSCompliant(true)]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.2131.22631")]
[assembly: InternalsVisibleTo("mpg_player.Tests")]
