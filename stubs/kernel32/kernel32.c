/*
 * Stand-in for kernel32.dll on Linux, where it does not exist.
 * Only the functions that the library calls: the waitable timer (a Linux timerfd)
 * and TerminateProcess. Built by the library's project when not on Windows.
 */
#include <errno.h>
#include <poll.h>
#include <stdint.h>
#include <sys/timerfd.h>
#include <unistd.h>

#define WAIT_OBJECT_0 0x00000000u
#define WAIT_TIMEOUT 0x00000102u
#define WAIT_FAILED 0xFFFFFFFFu
#define INFINITE 0xFFFFFFFFu

/* The handle is the timer's file descriptor; NULL when it cannot be created. */
void *CreateWaitableTimerW(void *attributes, int manualReset, const uint16_t *name)
{
    int fd = timerfd_create(CLOCK_MONOTONIC, TFD_CLOEXEC);
    return fd < 0 ? NULL : (void *)(intptr_t)fd;
}

/* A negative due time is relative, in 100-ns units; a positive (absolute) one is not served. */
int SetWaitableTimer(void *timer, const int64_t *dueTime, int32_t period, void *completionRoutine,
                     void *argument, int resume)
{
    int64_t due = *dueTime < 0 ? -*dueTime : 0;
    struct itimerspec spec;
    spec.it_value.tv_sec = due / 10000000;
    spec.it_value.tv_nsec = due % 10000000 * 100;
    /* A zero it_value disarms a timerfd, whereas a zero due time signals at once. */
    if (due == 0)
        spec.it_value.tv_nsec = 1;
    spec.it_interval.tv_sec = period / 1000;
    spec.it_interval.tv_nsec = period % 1000 * 1000000L;
    return timerfd_settime((int)(intptr_t)timer, 0, &spec, NULL) == 0;
}

/* Waits until the timer has expired, then resets it (an auto-reset timer). */
uint32_t WaitForSingleObject(void *handle, uint32_t milliseconds)
{
    struct pollfd pfd = { (int)(intptr_t)handle, POLLIN, 0 };
    uint64_t expirations;
    int ready;
    /* Mono suspends threads with signals, which interrupt poll: wait again. */
    do
        ready = poll(&pfd, 1, milliseconds == INFINITE ? -1 : (int)milliseconds);
    while (ready < 0 && errno == EINTR);
    if (ready == 0)
        return WAIT_TIMEOUT;
    if (ready < 0 || read(pfd.fd, &expirations, sizeof expirations) < 0)
        return WAIT_FAILED;
    return WAIT_OBJECT_0;
}

int CloseHandle(void *handle)
{
    return close((int)(intptr_t)handle) == 0;
}

/* The library hands it only its own process's handle, so it ends this process. */
int TerminateProcess(void *process, uint32_t exitCode)
{
    _exit((int)exitCode);
}
