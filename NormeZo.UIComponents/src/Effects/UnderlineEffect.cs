/*
 * A routing effect named UnderlineEffect, marked obsolete so that every use draws a compiler
 * warning pointing to label TextDecorations.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using NormeZo.UIComponents.Effects;

namespace NormeZo.UIComponents.Effects
{
    [Obsolete("Use TextDecorations on label")]
    public class UnderlineEffect : AbstractRoutingEffect
    {
        public UnderlineEffect()
            : base("UnderlineEffect")
        {
        }
    }
}
