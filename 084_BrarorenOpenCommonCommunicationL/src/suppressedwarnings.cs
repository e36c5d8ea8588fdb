using System.Diagnostics.CodeAnalysis;
[module: SuppressMessage("Microsoft.Design", "CA1014")]
[module: SuppressMessage("Microsoft.Design", "CA1707")]
[module: SuppressMessage("Microsoft.Design", "CA1062")]
[module: SuppressMessage("Microsoft.Naming", "CA1709")]
[module: SuppressMessage("Microsoft.Naming", "CA1716")]
[module: SuppressMessage("Microsoft.Naming", "CA1720")]
