/*
 * Stands in for the Windows kernel32.dll calls that LogicNP.CryptoLogger makes: CreateFile,
 * WriteFile, CloseHandle and FormatMessage for PipeLogTarget through NamedPipeStream
 * (src/Internal/NativeMethods.cs), and OutputDebugString for OutputDebugStringLogTarget.
 * A pipe path \\.\pipe\NAME opens the local named pipe NAME the way Mono serves named pipes on
 * this machine: a Unix socket <temp folder>/CoreFxPipe_NAME, listened on by
 * System.IO.Pipes.NamedPipeServerStream. Handles are socket descriptors; errors set errno, which
 * Mono hands back as the last Win32 error. The debugger output (a host that can't be had here) is
 * standard error: each OutputDebugString text is a line there, as a debug viewer shows it.
 * LogicNP.CryptoLogger.dll.config maps kernel32.dll here.
 */
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/types.h>
#include <sys/un.h>
#include <unistd.h>

#define INVALID_HANDLE_VALUE ((intptr_t)-1)

static const char LocalPipePrefix[] = "\\\\.\\pipe\\";

/* Only pipes on the local server "." exist here; any other path is not found. */
intptr_t CreateFile(const char *fileName, uint32_t desiredAccess, uint32_t shareMode, void *securityAttributes,
                    uint32_t creationDisposition, uint32_t flagsAndAttributes, void *templateFile)
{
    struct sockaddr_un address;
    const char *tempFolder;
    int length;
    int fd;
    int error;

    if (fileName == NULL || strncmp(fileName, LocalPipePrefix, sizeof(LocalPipePrefix) - 1) != 0) {
        errno = ENOENT;
        return INVALID_HANDLE_VALUE;
    }
    tempFolder = getenv("TMPDIR");
    if (tempFolder == NULL || tempFolder[0] == '\0')
        tempFolder = "/tmp";
    memset(&address, 0, sizeof(address));
    address.sun_family = AF_UNIX;
    length = snprintf(address.sun_path, sizeof(address.sun_path), "%s/CoreFxPipe_%s",
                      tempFolder, fileName + sizeof(LocalPipePrefix) - 1);
    if (length < 0 || length >= (int)sizeof(address.sun_path)) {
        errno = ENAMETOOLONG;
        return INVALID_HANDLE_VALUE;
    }
    fd = socket(AF_UNIX, SOCK_STREAM, 0);
    if (fd < 0)
        return INVALID_HANDLE_VALUE;
    if (connect(fd, (struct sockaddr *)&address, sizeof(address)) != 0) {
        error = errno;
        close(fd);
        errno = error;
        return INVALID_HANDLE_VALUE;
    }
    return fd;
}

/* Writes all bytes; returns 0 on failure (a closed pipe gives EPIPE, not a signal). */
int WriteFile(intptr_t handle, const uint8_t *buffer, int bytesToWrite, int *bytesWritten, void *overlapped)
{
    int total = 0;
    ssize_t sent;

    while (total < bytesToWrite) {
        sent = send((int)handle, buffer + total, (size_t)(bytesToWrite - total), MSG_NOSIGNAL);
        if (sent < 0) {
            if (errno == EINTR)
                continue;
            *bytesWritten = total;
            return 0;
        }
        total += (int)sent;
    }
    *bytesWritten = total;
    return 1;
}

int CloseHandle(intptr_t handle)
{
    return close((int)handle) == 0;
}

/* The system text for an error code (errno here); returns its length, 0 when it does not fit. */
int FormatMessage(int flags, void *source, int messageId, int languageId, char *buffer, int size, void *arguments)
{
    const char *text = strerror(messageId);
    int length = (int)strlen(text);

    if (buffer == NULL || length >= size)
        return 0;
    memcpy(buffer, text, (size_t)length + 1);
    return length;
}

/* The DllImport names OutputDebugString with the default (ANSI) charset, so the A entry point is bound. */
void OutputDebugStringA(const char *text)
{
    fprintf(stderr, "%s\n", text);
}
