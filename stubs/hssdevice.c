/* Stand-in for the native sound library that src/Wrapper.cs imports as hssdevice.d: it keeps the
   engine's state and reads WAV and MOD files, but has no device and no mixer, so it makes no sound
   and positions do not move. Defaults: volume 64, pan 128, speed 100, frequency 44100 (a sound
   takes its file's sample rate when loaded), loop off, maxplaybacks 0 (no limit), buffer length
   100 ms, speaker volumes 64. Bools are 32-bit ints, strings UTF-8, handles pointers. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

enum { OK = 0, ERR_OUTPUT_FORMAT = -1, ERR_ALLOCATED = -2, ERR_FILE_FORMAT = -100, ERR_FILE_NOTFOUND = -200,
	ERR_FILE_BAD = -300, ERR_PLAY = -1000, ERR_BUFFERLENGTH = -10000 };
#define PLAY_FREE 0x10000000u
#define PLAY_PAUSED 0x20000000u

/* a sound, a music or a channel; a channel holds a copy of what it plays */
typedef struct obj { unsigned volume, frequency, speed, pan, length, position; int loop, maxpb, loaded, playing, paused; const struct obj *src; } obj;
/* channels 0 to nmod-1 play musics, nmod to nmod+nsfx-1 sounds; ch is NULL while closed */
typedef struct { int buflen, suspended; unsigned vsnd, vmus, nmod, nsfx; obj *ch; } speaker;

#define PROP(T, S, N, f, type) void T##_set##N(S *o, type v) { o->f = v; } type T##_get##N(S *o) { return o->f; }
#define SETTINGS(T) PROP(T, obj, Volume, volume, unsigned) PROP(T, obj, Frequency, frequency, unsigned) \
	PROP(T, obj, Speed, speed, unsigned) PROP(T, obj, Loop, loop, int) PROP(T, obj, Pan, pan, unsigned)
SETTINGS(hssMusic) SETTINGS(hssSound) SETTINGS(hssChannel)
PROP(hssSound, obj, Maxplaybacks, maxpb, int)
PROP(hssSpeaker, speaker, VolumeSounds, vsnd, unsigned) PROP(hssSpeaker, speaker, VolumeMusics, vmus, unsigned)

static obj *create(void) { obj *o = calloc(1, sizeof *o); o->volume = 64; o->frequency = 44100; o->speed = 100; o->pan = 128; return o; }
obj *hssMusic_create(void) { return create(); }
obj *hssSound_create(void) { return create(); }
void hssMusic_destroy(obj *o) { free(o); }
void hssSound_destroy(obj *o) { free(o); }

static unsigned rd16(const unsigned char *p) { return p[0] | p[1] << 8; }
static unsigned rd32(const unsigned char *p) { return rd16(p) | rd16(p + 2) << 16; }

static int wav(obj *o, const unsigned char *p, long len)
{
	const unsigned char *fmt = NULL, *data = NULL;
	long end, i, size;
	if (len < 12 || memcmp(p, "RIFF", 4) || memcmp(p + 8, "WAVE", 4)) return ERR_FILE_FORMAT;
	if ((end = rd32(p + 4) + 8L) > len) return ERR_FILE_BAD;
	for (i = 12; i + 8 <= end; i += 8 + ((size + 1) & ~1L)) {
		if (i + 8 + (size = rd32(p + i + 4)) > end) return ERR_FILE_BAD;
		if (!memcmp(p + i, "fmt ", 4) && size >= 16) fmt = p + i + 8;
		if (!memcmp(p + i, "data", 4)) data = p + i;
	}
	if (!fmt || !data || !rd16(fmt + 12)) return ERR_FILE_BAD;
	if (rd16(fmt) != 1) return ERR_FILE_FORMAT;
	o->frequency = rd32(fmt + 4); o->length = rd32(data + 4) / rd16(fmt + 12); o->loaded = 1;
	return OK;
}

static int mod(obj *o, const unsigned char *p, long len)
{
	static const char *sigs[] = { "M.K.", "M!K!", "4CHN", "6CHN", "8CHN", "FLT4", "FLT8" };
	int i, known = 0;
	if (len < 1084) return ERR_FILE_FORMAT;
	for (i = 0; i < 7; i++) known |= !memcmp(p + 1080, sigs[i], 4);
	if (!known) return ERR_FILE_FORMAT;
	if (p[950] == 0 || p[950] > 128) return ERR_FILE_BAD;
	o->length = p[950]; o->loaded = 1;
	return OK;
}

static int loadfile(obj *o, const char *name, int (*parse)(obj *, const unsigned char *, long))
{
	FILE *f = fopen(name, "rb");
	unsigned char *b;
	long len;
	int r;
	if (!f) return ERR_FILE_NOTFOUND;
	fseek(f, 0, SEEK_END); len = ftell(f); rewind(f);
	b = malloc(len + 1); len = fread(b, 1, len, f); fclose(f);
	r = parse(o, b, len); free(b);
	return r;
}

/* copytomem is moot: the stand-in keeps no sample data */
int hssMusic_loadFile(obj *o, const char *name) { return loadfile(o, name, mod); }
int hssSound_loadFile(obj *o, const char *name) { return loadfile(o, name, wav); }
int hssMusic_loadMemory(obj *o, const unsigned char *p, int copytomem) { return mod(o, p, 1084); }
int hssSound_loadMemory(obj *o, const unsigned char *p, int copytomem) { return wav(o, p, memcmp(p, "RIFF", 4) ? 12 : rd32(p + 4) + 8L); }

void hssChannel_setPosition(obj *c, unsigned p) { if (p < c->length) c->position = p; }
unsigned hssChannel_getPosition(obj *c) { return c->position; }
unsigned hssChannel_length(obj *c) { return c->length; }
void hssChannel_stop(obj *c) { c->playing = c->paused = 0; }
void hssChannel_pause(obj *c) { c->paused = c->playing; }
void hssChannel_resume(obj *c) { c->paused = 0; }
int hssChannel_playing(obj *c) { return c->playing; }
int hssChannel_paused(obj *c) { return c->paused; }

speaker *hssSpeaker_create(void) { speaker *s = calloc(1, sizeof *s); s->buflen = 100; s->vsnd = s->vmus = 64; return s; }
int hssSpeaker_close(speaker *s) { free(s->ch); s->ch = NULL; s->nmod = s->nsfx = 0; return OK; }
void hssSpeaker_destroy(speaker *s) { hssSpeaker_close(s); free(s); }
int hssSpeaker_setBufferLength(speaker *s, int ms) { if (ms <= 0) return ERR_BUFFERLENGTH; s->buflen = ms; return OK; }
int hssSpeaker_getBufferLength(speaker *s) { return s->buflen; }
void hssSpeaker_suspend(speaker *s) { s->suspended = 1; }
void hssSpeaker_resume(speaker *s) { s->suspended = 0; }
unsigned hssSpeaker_maxChannelMusics(speaker *s) { return s->nmod; }
unsigned hssSpeaker_maxChannelSounds(speaker *s) { return s->nsfx; }
obj *hssSpeaker_channel(speaker *s, int n) { return s->ch && n >= 0 && n < (int)(s->nmod + s->nsfx) ? &s->ch[n] : NULL; }

int hssSpeaker_open(speaker *s, unsigned freqmix, unsigned bps, int stereo, unsigned maxmod, unsigned maxsfx)
{
	if ((bps != 8 && bps != 16) || !freqmix) return ERR_OUTPUT_FORMAT;
	if (s->ch) return ERR_ALLOCATED;
	s->ch = calloc(maxmod + maxsfx + 1, sizeof *s->ch); s->nmod = maxmod; s->nsfx = maxsfx;
	return OK;
}

static unsigned playing(speaker *s, unsigned first, unsigned n)
{
	unsigned i, k = 0;
	for (i = first; i < first + n; i++) k += s->ch[i].playing;
	return k;
}

static void each(speaker *s, unsigned first, unsigned n, void (*f)(obj *))
{
	unsigned i;
	for (i = first; i < first + n; i++) f(&s->ch[i]);
}

/* plays o on a channel of the range first to first+n-1 and returns its number */
static int play(speaker *s, const obj *o, unsigned flags, unsigned first, unsigned n)
{
	unsigned i, c = flags & 0x0FFFFFFF, k = 0;
	if (!s->ch || !o->loaded) return ERR_PLAY;
	if (flags & PLAY_FREE) for (c = first; c < first + n && s->ch[c].playing; c++);
	if (c < first || c >= first + n) return ERR_PLAY;
	for (i = first; i < first + n; i++) k += i != c && s->ch[i].playing && s->ch[i].src == o;
	if (o->maxpb > 0 && k >= (unsigned)o->maxpb) return ERR_PLAY;
	s->ch[c] = *o; s->ch[c].src = o; s->ch[c].playing = 1; s->ch[c].paused = !!(flags & PLAY_PAUSED);
	return c;
}

int hssSpeaker_playSound(speaker *s, obj *o, unsigned flags) { return play(s, o, flags, s->nmod, s->nsfx); }
int hssSpeaker_playMusic(speaker *s, obj *o, unsigned flags) { return play(s, o, flags, 0, s->nmod); }
unsigned hssSpeaker_playingChannelSounds(speaker *s) { return playing(s, s->nmod, s->nsfx); }
unsigned hssSpeaker_playingChannelMusics(speaker *s) { return playing(s, 0, s->nmod); }
void hssSpeaker_stopSounds(speaker *s) { each(s, s->nmod, s->nsfx, hssChannel_stop); }
void hssSpeaker_pauseSounds(speaker *s) { each(s, s->nmod, s->nsfx, hssChannel_pause); }
void hssSpeaker_unpauseSounds(speaker *s) { each(s, s->nmod, s->nsfx, hssChannel_resume); }
void hssSpeaker_stopMusics(speaker *s) { each(s, 0, s->nmod, hssChannel_stop); }
void hssSpeaker_pauseMusics(speaker *s) { each(s, 0, s->nmod, hssChannel_pause); }
void hssSpeaker_unpauseMusics(speaker *s) { each(s, 0, s->nmod, hssChannel_resume); }
