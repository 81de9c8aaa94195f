/*
 * Stand-in for the servo drive: a Modbus RTU slave with address 1 on a pseudo-terminal.
 *   drive LINK [REGISTERS]
 * The pseudo-terminal's slave side is linked at LINK, where the program's port name points. The
 * drive holds 65536 16-bit registers, 0 at start, then set from REGISTERS (lines "address value",
 * decimal). It answers 03 (read up to 125 registers), 06 (write one; echoes the frame) and 10 (write
 * several; echoes address and count), each with a CRC16, and ignores frames for other addresses or
 * with a wrong CRC. It is a register memory with no device logic.
 */
#define _GNU_SOURCE
#include <fcntl.h>
#include <poll.h>
#include <signal.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <termios.h>
#include <unistd.h>

static unsigned short registers[65536];
static const char *link_path;

static unsigned short Crc16(const unsigned char *data, int length)
{
    unsigned short crc = 0xFFFF;
    for (int i = 0; i < length; i++) {
        crc ^= data[i];
        for (int j = 0; j < 8; j++)
            crc = (crc & 1) ? (crc >> 1) ^ 0xA001 : crc >> 1;
    }
    return crc;
}

static void Send(int fd, unsigned char *frame, int length)
{
    unsigned short crc = Crc16(frame, length);
    frame[length] = crc & 0xFF;
    frame[length + 1] = crc >> 8;
    length += 2;
    for (int sent = 0; sent < length;) {
        ssize_t n = write(fd, frame + sent, length - sent);
        if (n <= 0)
            return;
        sent += n;
    }
}

/* Length of the whole frame at buf, 0 while more bytes are needed, -1 for an unknown function. */
static int FrameLength(const unsigned char *buf, int have)
{
    if (have < 2)
        return 0;
    switch (buf[1]) {
    case 0x03:
    case 0x06:
        return 8;
    case 0x10:
        return have < 7 ? 0 : 9 + buf[6];
    default:
        return -1;
    }
}

static void Answer(int fd, const unsigned char *req)
{
    unsigned char reply[300];
    unsigned short address = (req[2] << 8) | req[3];
    unsigned short count = (req[4] << 8) | req[5];
    memcpy(reply, req, 6);
    switch (req[1]) {
    case 0x03:
        if (count < 1 || count > 125)
            return;
        reply[2] = count * 2;
        for (int i = 0; i < count; i++) {
            unsigned short value = registers[(unsigned short)(address + i)];
            reply[3 + 2 * i] = value >> 8;
            reply[4 + 2 * i] = value & 0xFF;
        }
        Send(fd, reply, 3 + 2 * count);
        break;
    case 0x06:
        registers[address] = count;
        Send(fd, reply, 6);
        break;
    case 0x10:
        if (count < 1 || count > 123 || req[6] != count * 2)
            return;
        for (int i = 0; i < count; i++)
            registers[(unsigned short)(address + i)] = (req[7 + 2 * i] << 8) | req[8 + 2 * i];
        Send(fd, reply, 6);
        break;
    }
}

static void Stop(int signal)
{
    unlink(link_path);
    _exit(0);
}

int main(int argc, char **argv)
{
    if (argc < 2) {
        fprintf(stderr, "usage: drive LINK [REGISTERS]\n");
        return 2;
    }
    link_path = argv[1];
    if (argc > 2) {
        FILE *f = fopen(argv[2], "r");
        if (!f) {
            perror(argv[2]);
            return 1;
        }
        long address, value;
        while (fscanf(f, "%ld %ld", &address, &value) == 2)
            registers[(unsigned short)address] = (unsigned short)value;
        fclose(f);
    }
    int master = posix_openpt(O_RDWR | O_NOCTTY);
    if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0) {
        perror("pseudo-terminal");
        return 1;
    }
    /* Holding the slave side open keeps the drive serving while the program closes and reopens it. */
    int slave = open(ptsname(master), O_RDWR | O_NOCTTY);
    struct termios t;
    tcgetattr(slave, &t);
    cfmakeraw(&t);
    tcsetattr(slave, TCSANOW, &t);
    unlink(link_path);
    if (symlink(ptsname(master), link_path) != 0) {
        perror(link_path);
        return 1;
    }
    signal(SIGTERM, Stop);
    signal(SIGINT, Stop);
    printf("drive: %s -> %s\n", link_path, ptsname(master));
    fflush(stdout);

    unsigned char buf[512];
    int have = 0;
    for (;;) {
        struct pollfd p = {master, POLLIN, 0};
        /* a pause of 50 ms ends an unfinished frame */
        if (poll(&p, 1, have ? 50 : -1) <= 0) {
            have = 0;
            continue;
        }
        ssize_t n = read(master, buf + have, sizeof buf - have);
        if (n <= 0)
            continue;
        have += n;
        for (;;) {
            int length = FrameLength(buf, have);
            if (length < 0) {
                have = 0;
                break;
            }
            if (length == 0 || have < length)
                break;
            if (Crc16(buf, length) == 0 && buf[0] == 1)
                Answer(master, buf);
            memmove(buf, buf + length, have - length);
            have -= length;
        }
    }
}
