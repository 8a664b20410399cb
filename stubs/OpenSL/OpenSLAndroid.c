/* Stand-in for libOpenSLAndroid.so, the game's own wrapper over Android's OpenSL ES (its calls
 * are declared in 011_Evtero/src/Internal/NativeBindings/OpenSL/SL.cs). There is no audio device
 * here: a player takes buffers into its queue and "plays" each for as long as its samples last,
 * then reports it played as the wrapper does, through the registered callback and the buffer
 * state. No sound comes out and the samples are never read. */
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <time.h>

enum {
    SL_RESULT_SUCCESS = 0,
    SL_RESULT_PARAMETER_INVALID = 2,
    SL_RESULT_MEMORY_FAILURE = 3,
    SL_RESULT_BUFFER_INSUFFICIENT = 7
};
enum { SL_PLAYSTATE_STOPPED = 1, SL_PLAYSTATE_PAUSED = 2, SL_PLAYSTATE_PLAYING = 3 };
enum { SL_PLAYSTATE_BUFFER_FINISH = 4, SL_PLAYSTATE_BUFFER_OK = 5 };

#define QUEUE_LENGTH 8

typedef void (*buffer_queue_callback)(void *buffer_queue, uint32_t context);

typedef struct {
    pthread_mutex_t lock;
    pthread_cond_t changed;
    pthread_t thread;
    int quit;
    int state;
    int buffer_state;
    int report_finish;
    int64_t bytes_per_second;
    int sizes[QUEUE_LENGTH];
    int head, count;
    /* nanoseconds left of the head buffer, -1 before it starts */
    int64_t head_left;
    /* bumped whenever the queue is emptied, so that a buffer being timed knows it is gone */
    unsigned epoch;
    buffer_queue_callback callback;
    uint32_t context;
} player;

static int64_t now_ns(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return (int64_t)t.tv_sec * 1000000000 + t.tv_nsec;
}

static void empty_queue(player *p)
{
    p->count = 0;
    p->head_left = -1;
    p->epoch++;
    pthread_cond_broadcast(&p->changed);
}

/* Plays the head buffer while the player plays, then reports it: the callback runs without the
 * lock held, so that it can queue the next buffer. */
static void *play_queue(void *arg)
{
    player *p = arg;
    pthread_mutex_lock(&p->lock);
    while (!p->quit) {
        if (p->state != SL_PLAYSTATE_PLAYING || p->count == 0) {
            pthread_cond_wait(&p->changed, &p->lock);
            continue;
        }
        if (p->head_left < 0)
            p->head_left = (int64_t)p->sizes[p->head] * 1000000000 / p->bytes_per_second;

        unsigned epoch = p->epoch;
        int64_t start = now_ns(), end = start + p->head_left;
        struct timespec deadline = { end / 1000000000, end % 1000000000 };
        pthread_cond_timedwait(&p->changed, &p->lock, &deadline);
        if (p->epoch != epoch)
            continue;
        p->head_left -= now_ns() - start;
        if (p->head_left > 0 || p->state != SL_PLAYSTATE_PLAYING)
            continue;

        p->head = (p->head + 1) % QUEUE_LENGTH;
        p->count--;
        p->head_left = -1;
        if (p->count == 0 && p->report_finish)
            p->buffer_state = SL_PLAYSTATE_BUFFER_FINISH;
        buffer_queue_callback callback = p->callback;
        uint32_t context = p->context;
        pthread_mutex_unlock(&p->lock);
        if (callback)
            callback(p, context);
        pthread_mutex_lock(&p->lock);
    }
    pthread_mutex_unlock(&p->lock);
    return NULL;
}

/* An engine holds nothing here: its players need no device. */
int CreateEngine(void **result)
{
    *result = malloc(1);
    return *result ? SL_RESULT_SUCCESS : SL_RESULT_MEMORY_FAILURE;
}

void EngineDone(void *e)
{
    free(e);
}

/* The sample rate comes in millihertz. */
int CreatePlayer(void *e, void **result, int channels, int bits_per_sample, int sample_rate)
{
    *result = NULL;
    if (!e || channels < 1 || channels > 2 || (bits_per_sample != 8 && bits_per_sample != 16) || sample_rate <= 0)
        return SL_RESULT_PARAMETER_INVALID;

    player *p = calloc(1, sizeof(player));
    if (!p)
        return SL_RESULT_MEMORY_FAILURE;
    pthread_condattr_t attr;
    pthread_condattr_init(&attr);
    pthread_condattr_setclock(&attr, CLOCK_MONOTONIC);
    pthread_cond_init(&p->changed, &attr);
    pthread_condattr_destroy(&attr);
    pthread_mutex_init(&p->lock, NULL);
    p->state = SL_PLAYSTATE_STOPPED;
    p->buffer_state = SL_PLAYSTATE_BUFFER_OK;
    p->bytes_per_second = (int64_t)channels * (bits_per_sample / 8) * sample_rate / 1000;
    p->head_left = -1;
    if (pthread_create(&p->thread, NULL, play_queue, p) != 0) {
        free(p);
        return SL_RESULT_MEMORY_FAILURE;
    }
    *result = p;
    return SL_RESULT_SUCCESS;
}

void PlayerDone(void *handle)
{
    player *p = handle;
    if (!p)
        return;
    pthread_mutex_lock(&p->lock);
    p->quit = 1;
    pthread_cond_broadcast(&p->changed);
    pthread_mutex_unlock(&p->lock);
    pthread_join(p->thread, NULL);
    pthread_cond_destroy(&p->changed);
    pthread_mutex_destroy(&p->lock);
    free(p);
}

static int set_state(void *handle, int state)
{
    player *p = handle;
    if (!p)
        return SL_RESULT_PARAMETER_INVALID;
    pthread_mutex_lock(&p->lock);
    p->state = state;
    /* as on Android, stopping drops the queued buffers */
    if (state == SL_PLAYSTATE_STOPPED)
        empty_queue(p);
    pthread_cond_broadcast(&p->changed);
    pthread_mutex_unlock(&p->lock);
    return SL_RESULT_SUCCESS;
}

int Play(void *p) { return set_state(p, SL_PLAYSTATE_PLAYING); }
int Pause(void *p) { return set_state(p, SL_PLAYSTATE_PAUSED); }
int Stop(void *p) { return set_state(p, SL_PLAYSTATE_STOPPED); }

int GetPlayerState(void *handle, int *state)
{
    player *p = handle;
    if (!p)
        return SL_RESULT_PARAMETER_INVALID;
    pthread_mutex_lock(&p->lock);
    *state = p->state;
    pthread_mutex_unlock(&p->lock);
    return SL_RESULT_SUCCESS;
}

int GetBufferState(void *handle, int *state)
{
    player *p = handle;
    if (!p)
        return SL_RESULT_PARAMETER_INVALID;
    pthread_mutex_lock(&p->lock);
    *state = p->buffer_state;
    pthread_mutex_unlock(&p->lock);
    return SL_RESULT_SUCCESS;
}

/* In millibels, 0 at most. */
int SetVolume(void *p, short level)
{
    return p && level <= 0 ? SL_RESULT_SUCCESS : SL_RESULT_PARAMETER_INVALID;
}

/* In thousandths, from -1000 (left) to 1000 (right). */
int SetStereoPosition(void *p, short position)
{
    return p && position >= -1000 && position <= 1000 ? SL_RESULT_SUCCESS : SL_RESULT_PARAMETER_INVALID;
}

/* Queues a buffer, which must stay valid until it is reported played. */
int SetBuffer(void *handle, void *buffer, int size)
{
    player *p = handle;
    if (!p || !buffer || size <= 0)
        return SL_RESULT_PARAMETER_INVALID;
    pthread_mutex_lock(&p->lock);
    int result = SL_RESULT_BUFFER_INSUFFICIENT;
    if (p->count < QUEUE_LENGTH) {
        p->sizes[(p->head + p->count) % QUEUE_LENGTH] = size;
        p->count++;
        p->buffer_state = SL_PLAYSTATE_BUFFER_OK;
        pthread_cond_broadcast(&p->changed);
        result = SL_RESULT_SUCCESS;
    }
    pthread_mutex_unlock(&p->lock);
    return result;
}

/* The callback gets the context back each time a buffer has been played. */
int RegisterCallback(void *handle, buffer_queue_callback callback, uint32_t context)
{
    player *p = handle;
    if (!p)
        return SL_RESULT_PARAMETER_INVALID;
    pthread_mutex_lock(&p->lock);
    p->callback = callback;
    p->context = context;
    pthread_mutex_unlock(&p->lock);
    return SL_RESULT_SUCCESS;
}

int ClearQueue(void *handle)
{
    player *p = handle;
    if (!p)
        return SL_RESULT_PARAMETER_INVALID;
    pthread_mutex_lock(&p->lock);
    empty_queue(p);
    pthread_mutex_unlock(&p->lock);
    return SL_RESULT_SUCCESS;
}

/* From now on the buffer state turns to BUFFER_FINISH when the queue has been played out, for
 * callers that poll GetBufferState instead of taking callbacks. */
int RegisterFinishBufferCallback(void *handle)
{
    player *p = handle;
    if (!p)
        return SL_RESULT_PARAMETER_INVALID;
    pthread_mutex_lock(&p->lock);
    p->report_finish = 1;
    pthread_mutex_unlock(&p->lock);
    return SL_RESULT_SUCCESS;
}
