/*
 * Stand-in for the Windows host piece kernel32.dll under Mono: only GetVolumeInformation,
 * which MachineFingerprint calls for the volume serial number. Mono's dllmap (DataMatch.exe.config)
 * points kernel32.dll at this library. There are no drive letters here: every root path answers
 * with the host's 32-bit identifier (gethostid) as its serial, an empty volume name and the file
 * system name "ext".
 */
#include <stdint.h>
#include <string.h>
#include <unistd.h>

static int32_t answer(uint32_t *serialNumber, uint32_t *maxComponentLength, uint32_t *fileSystemFlags)
{
    if (serialNumber) *serialNumber = (uint32_t)gethostid();
    if (maxComponentLength) *maxComponentLength = 255;
    if (fileSystemFlags) *fileSystemFlags = 0;
    return 1;
}

static void put_a(char *buffer, uint32_t size, const char *text)
{
    if (buffer && size > 0) { strncpy(buffer, text, size - 1); buffer[size - 1] = 0; }
}

static void put_w(uint16_t *buffer, uint32_t size, const char *text)
{
    uint32_t i = 0;
    if (!buffer || size == 0) return;
    for (; text[i] && i < size - 1; i++) buffer[i] = (uint16_t)text[i];
    buffer[i] = 0;
}

int64_t GetVolumeInformationA(const char *rootPath, char *volumeName, uint32_t volumeNameSize, uint32_t *serialNumber,
    uint32_t *maxComponentLength, uint32_t *fileSystemFlags, char *fileSystemName, uint32_t fileSystemNameSize)
{
    put_a(volumeName, volumeNameSize, "");
    put_a(fileSystemName, fileSystemNameSize, "ext");
    return answer(serialNumber, maxComponentLength, fileSystemFlags);
}

int64_t GetVolumeInformationW(const uint16_t *rootPath, uint16_t *volumeName, uint32_t volumeNameSize, uint32_t *serialNumber,
    uint32_t *maxComponentLength, uint32_t *fileSystemFlags, uint16_t *fileSystemName, uint32_t fileSystemNameSize)
{
    put_w(volumeName, volumeNameSize, "");
    put_w(fileSystemName, fileSystemNameSize, "ext");
    return answer(serialNumber, maxComponentLength, fileSystemFlags);
}

int64_t GetVolumeInformation(const char *rootPath, char *volumeName, uint32_t volumeNameSize, uint32_t *serialNumber,
    uint32_t *maxComponentLength, uint32_t *fileSystemFlags, char *fileSystemName, uint32_t fileSystemNameSize)
{
    return GetVolumeInformationA(rootPath, volumeName, volumeNameSize, serialNumber, maxComponentLength,
        fileSystemFlags, fileSystemName, fileSystemNameSize);
}
