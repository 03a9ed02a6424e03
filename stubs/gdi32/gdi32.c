/* Stand-in for gdi32.dll's AddFontMemResourceEx (Windows GDI), written for this program: the only
   gdi32 function it calls (Program.LoadEmbedFont). Under Mono, WinForms draws text with the
   PrivateFontCollection through libgdiplus, so there is nothing to register here: it reports one
   font and hands back a non-null handle. Mapped by the dllmap in src/App.config. */

#include <stddef.h>

static int font_handle;

void *AddFontMemResourceEx(void *pbFont, unsigned int cbFont, void *pdv, unsigned int *pcFonts)
{
    (void)pbFont;
    (void)cbFont;
    (void)pdv;
    if (pcFonts != NULL)
    {
        *pcFonts = 1;
    }
    return &font_handle;
}
