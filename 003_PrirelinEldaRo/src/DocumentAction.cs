/*
 * Handler signature for events that carry DocumentActionArgs data.
 */
#region

using System;

#endregion

namespace Prirelin.EldaRo
{
    public delegate void DocumentAction(Object sender, DocumentActionArgs e);
}
