/*
 * Opens a serial port through kernel32 in synchronous mode and moves raw bytes over it. The caller
 * sets port name, speed, data bits, parity and stop bits through write-only properties, then calls
 * Open, which creates the handle and applies timeouts, line settings and queue sizes. Write clears
 * stale input before sending, so a following Read sees only the reply. Read then waits for an
 * exact byte count and drops whatever else is queued. All methods share the handle in hComm until
 * Close.
 */
using System;
using System.Runtime.InteropServices;
using System.Timers;

namespace MyClassSpace
{
public class CommPort
{
private const uint GENERIC_READ = 0x80000000;
private const uint GENERIC_WRITE = 0x40000000;
private const int OPEN_EXISTING = 3;
private const int INVALID_HANDLE_VALUE = -1;
private const int EV_BREAK = 64;
private const int EV_CTS = 8;
private const int EV_DSR = 16;
private const int EV_ERR = 128;
private const int EV_RING = 256;
private const int EV_RLSD = 32;
private const int EV_RXCHAR = 1;
private const int EV_RXFLAG = 2;
private const int EV_TXEMPTY = 4;
private const int PURGE_TXABORT = 0x0002;
private const int PURGE_RXABORT = 0x0008;
private const int PURGE_TXCLEAR = 0x0001;
private const int PURGE_RXCLEAR = 0x0004;
private const int FILE_FLAG_OVERLAPPED = 0x40000000;

/// <summary>
/// Handle from CreateFile; INVALID_HANDLE_VALUE (-1) means no port has been opened.
/// </summary>
private int hComm = INVALID_HANDLE_VALUE;
/// <summary>
/// Set by Open on success and cleared by Close; Open checks it so an open port is not reopened.
/// </summary>
private bool Opened = false;

private string portName;
private int baudRate;
private int byteSize;
private byte parity;
private byte stopBits;
private int readTimeout = 1500;
public int ReadBuffSize { set { readBuffSize = value; } }
private int readBuffSize;
private int machineNumber;
// 定义DCB数据结构
public struct DCB
{
public int DCBlength; /* sizeof(DCB) */
public int BaudRate; /* 当前波特率 */
/// <summary>
/// Win32 packs the DCB boolean switches into this word; Open rebuilds it from zero, setting only
/// the binary bit and, when parity is used, the parity-check bit.
/// </summary>
public uint flags;
public ushort wReserved; /* 未使用 */
public ushort XonLim; /* 发送XON字符之前，接收缓冲区中可用的最小字节数 */
public ushort XoffLim; /* 发送XOFF字符之前，接收缓冲区中可用的最小字节数 */
public byte ByteSize; /* 端口当前使用的数据位 */
public byte Parity; /* 端口当前使用的校验方法 */
public byte StopBits; /* 端口当前使用的停止位 */
public char XonChar; /* 用于收发的XON字符 */
public char XoffChar; /* 用于收发的XOFF字符 */
public char ErrorChar; /* 用于替换奇偶校验错误的字符 */
public char EofChar; /* 用于表示数据结束的字符*/
public char EvtChar; /* 用于表示事件的字符 */
public ushort wReserved1; /* 未使用 */
}

/// <summary>
/// All fields are in milliseconds; a read waits at most ReadTotalTimeoutMultiplier times the byte
/// count plus ReadTotalTimeoutConstant.
/// </summary>
private struct COMMTIMEOUTS
{
public int ReadIntervalTimeout;
public int ReadTotalTimeoutMultiplier;
public int ReadTotalTimeoutConstant;
public int WriteTotalTimeoutMultiplier;
public int WriteTotalTimeoutConstant;
}
private struct OVERLAPPED
{
public int Internal;
public int InternalHigh;
public int Offset;
public int OffsetHigh;
public int hEvent;
}
private struct COMSTAT
{
private int f;
private int cbInQue;
private int cbOutQue;
}
private struct _SECURITY_ATTRIBUTES
{
int nLength;
int lpSecurityDescriptor;
bool bInheritHandle;
}
// API函数声明

[DllImport("kernel32.dll")]
private static extern int CreateFile(
string lpFileName, // file name
uint dwDesiredAccess, // access mode
int dwShareMode, // share mode
int lpSecurityAttributes, // SD
int dwCreationDisposition, // how to create
int dwFlagsAndAttributes, // file attributes
int hTemplateFile // handle to template file
);

[DllImport("kernel32.dll")]
private static extern bool GetCommState(
int hFile, // handle to communications device
ref DCB lpDCB // device-control block
);

[DllImport("kernel32.dll")]
private static extern bool BuildCommDCB(
string lpDef, // device-control string
ref DCB lpDCB // device-control block
);

[DllImport("kernel32.dll")]
private static extern bool SetCommState(
int hFile, // handle to communications device
ref DCB lpDCB // device-control block
);

[DllImport("kernel32.dll")]
private static extern bool GetCommTimeouts(
int hFile, // handle to comm device
ref COMMTIMEOUTS lpCommTimeouts // time-out values
);

[DllImport("kernel32.dll")]
private static extern bool SetCommTimeouts(
int hFile, // handle to comm device
ref COMMTIMEOUTS lpCommTimeouts // time-out values
);

[DllImport("kernel32.dll")]
private static extern bool ReadFile(
int hFile, // handle to file
byte[] lpBuffer, // data buffer
int nNumberOfBytesToRead, // number of bytes to read
ref int lpNumberOfBytesRead, // number of bytes read
ref OVERLAPPED lpOverlapped // overlapped buffer
);

[DllImport("kernel32.dll")]
private static extern bool WriteFile(
int hFile, // handle to file or I/O device
byte[] lpBuffer, // data buffer
int nNumberOfBytesToWrite, // number of bytes to write
ref int lpNumberOfBytesWritten, // number of bytes written
ref OVERLAPPED lpOverlapped // overlapped buffer
);

[DllImport("kernel32.dll")]
private static extern bool CloseHandle(
int hObject // handle to object to close
);

[DllImport("kernel32.dll")]
private static extern bool SetCommMask(
int hFile, // handle to communications resource
int dwEvtMask // event mask
);

[DllImport("kernel32.dll")]
private static extern bool WaitCommEvent(
int hFile, // handle to communications resource
ref int lpEvtMask, // pointer to event mask
int lpOverlapped // pointer to structure for overlapped I/O
);

[DllImport("kernel32.dll")]
private static extern bool SetupComm(
int hFile, // handle to communications device
int dwInQueue, // size of input queue
int dwOutQueue // size of output queue
);

[DllImport("kernel32.dll")]
private static extern bool ClearCommError(
int hFile, // handle to communications device
ref int dwError, // error code
ref COMSTAT dwInformation // pointer to status buffer
);

[DllImport("kernel32.dll")]
private static extern bool PurgeComm(
int hFile, // handle to communications resource
int dwFlags // action to perform
);

[DllImport("kernel32.dll")]
private static extern uint GetLastError();

[DllImport("kernel32.dll")]
private static extern bool GetOverlappedResult(
int hFile, // handle to pipe, communications device, or file
ref OVERLAPPED Read, // overlapped structure
ref int BytesRead, // pointerto actual bytes transferred
bool Flag // flag for wait option
);

[DllImport("kernel32.dll")]
private static extern int WaitForSingleObject(
int hFile, // handle to object to wait for
int OverTime // time-out interval in milliseconds
);

[DllImport("kernel32.dll")]
private static extern int CreateEvent(
_SECURITY_ATTRIBUTES lpEventAttributes, // pointer to security attributes
bool bManualreset, // flag for manual-reset event
bool bInitialState, // flag for initial state
string lpName // pointer to event-object name
);


/// <summary>
/// Values match the Win32 DCB parity codes 0 to 4, so Parity casts them straight into the byte
/// passed to SetCommState.
/// </summary>
public enum MySerailParity
{
No = 0, Odd, Even, Mark, Space
}

/// <summary>
/// One, OnePointFive and Two become 0, 1 and 2, the Win32 codes for 1, 1.5 and 2 stop bits.
/// </summary>
public enum MySerialStopBits
{
One, OnePointFive, Two
}

/// <summary>
/// These setters only store values; Open reads them, so a change takes effect only after Close and
/// Open.
/// </summary>
public string PortName
{
set { portName = value; }
}
public int DataBits
{
set { byteSize = value; }
}
public int BaudRate
{
set { baudRate = value; }
}
public int MachineNumber
{
get { return machineNumber; }
set { machineNumber = value; }

}
public MySerailParity Parity
{
set { parity = (byte)value; }
}
public MySerialStopBits StopBits
{
set { stopBits = (byte)value; }
}
public int ReadTimeout { get { return readTimeout; } set { readTimeout = value; } }



public bool IsOpen
{
get { return Opened; }
}

uint lastError;
public event EventHandler<EventArgs> SerialReceiveFinish;
/// <summary>
/// 读取达到指定长度触发
/// </summary>
/// <param name="Bytes"></param>
private void ReadTick(int Bytes)
{
}
private void ThreadTick()
{
while (true)
{
}
}
#region 端口控制
/// <summary>
/// 打开串口
/// </summary>
/// <returns>打开是否成功</returns>
public bool Open()
{
bool retValue = false;
DCB dcb = new DCB();
COMMTIMEOUTS ct = new COMMTIMEOUTS();
COMMTIMEOUTS ct2 = new COMMTIMEOUTS();
if (Opened == false)
{
// 打开端口
hComm = CreateFile(
portName, // 通讯端口名
GENERIC_READ | GENERIC_WRITE, // 允许读和写
0, // 独占方式
0,
OPEN_EXISTING,
0,
0
);
// A failed CreateFile, for example a missing port or one held elsewhere (share mode 0 is
// exclusive), returns false without throwing.
if (hComm == INVALID_HANDLE_VALUE)
{
retValue = false; // 打开端口失败，返回 false
}
else
{
//同步IO方式
GetCommTimeouts(hComm, ref ct);
// With interval and multiplier at 0 and the constant at ReadTimeout (1500 unless set), a ReadFile
// waits up to that many ms in total, whatever the count; zero write fields mean writes have no time limit.
ct.ReadIntervalTimeout = 0;
ct.ReadTotalTimeoutConstant = readTimeout;
ct.ReadTotalTimeoutMultiplier = 0;
ct.WriteTotalTimeoutMultiplier = 0;
ct.WriteTotalTimeoutConstant = 0;
SetCommTimeouts(hComm, ref ct);
GetCommTimeouts(hComm, ref ct2);
// 取得当前配置
GetCommState(hComm, ref dcb);
// 设置新的配置
dcb.BaudRate = baudRate;
// Clearing flags first leaves no RTS/CTS, DTR/DSR or XON/XOFF handshaking in effect after Open.
dcb.flags = 0;
dcb.flags |= 0x1; //Binary Must Be True
// Any nonzero parity code turns on parity checking; with No (0) the bit stays clear.
if (parity > 0)
{
dcb.flags |= 2;
}
dcb.Parity = parity; // Odd - 1, Even - 2, Mark - 3, Space - 4,

dcb.ByteSize = (byte)byteSize;
dcb.StopBits = stopBits; // 0, 1, 2 = 1, 1.5, 2

// 开始端口通讯
if (!SetCommState(hComm, ref dcb))
{
uint ErrorCode = GetLastError();
retValue = false;
if (hComm != INVALID_HANDLE_VALUE)
CloseHandle(hComm);
hComm = INVALID_HANDLE_VALUE;
// The handle is already closed here, but Open throws instead of returning false, so callers must
// handle both outcomes.
throw new ApplicationException("Comm Port Not Open");
}

if (SetupComm(hComm, 2048, 2048)) //初始化缓冲区   
retValue = true;
else
{
retValue = false;
if (hComm != INVALID_HANDLE_VALUE)
CloseHandle(hComm);
hComm = INVALID_HANDLE_VALUE;
throw new ApplicationException("Comm Port Not Open");
}

}
Opened = retValue;
return retValue;
}
else
return true;
}

/// <summary>
/// 关闭串口
/// </summary>
public void Close()
{
// Only a held handle value leads to closing; calling Close before Open, or again, does nothing.
if (hComm != INVALID_HANDLE_VALUE)
{
Opened = false;
CloseHandle(hComm);
hComm = INVALID_HANDLE_VALUE;
}
}
#endregion

#region 读写串口操作
/// <summary>
/// 读取指定长度的字符串
/// </summary>
/// <param name="Bytes">读取字符长度</param>
/// <returns></returns>
public byte[] Read(int Bytes)
{
COMSTAT ComStat = new COMSTAT();
int BytesRead = 0;
int dwErrorFlags = 0;
ClearCommError(hComm, ref dwErrorFlags, ref ComStat);
byte[] ReadBytes;
// ReadFile writes into this 2048-byte scratch buffer, so a request must not exceed 2048 bytes.
byte[] readBuffer = new byte[2048];
int realRead = 0;
OVERLAPPED overlapped = new OVERLAPPED();
// Blocks until Bytes bytes arrive or the ReadTimeout total set in Open runs out.
ReadFile(hComm, readBuffer, Bytes, ref realRead, ref overlapped);
// A short read, a timeout included, returns an empty array instead of partial data. Example:
// Read(8) with only 5 bytes after the timeout yields Length 0.
if (Bytes != realRead)
{
ReadBytes = new byte[0];
}
else
{
ReadBytes = new byte[realRead];
Array.Copy(readBuffer, ReadBytes, realRead);
}
// Bytes already queued beyond the requested count are discarded. Example: with 10 bytes waiting,
// Read(8) returns the first 8 and drops 2.
PurgeComm(hComm, PURGE_RXCLEAR);

return ReadBytes;
}

/// <summary>
/// 串口写操作
/// </summary>
/// <param name="WriteBytes">写操作字符串</param>
public void Write(byte[] WriteBytes)
{
if (hComm != INVALID_HANDLE_VALUE)
{
OVERLAPPED Overlapped_t = new OVERLAPPED();
int BytesWritten = 0;

// Empties the input queue before sending so leftover bytes from an earlier exchange cannot be read
// as the reply to this command.
PurgeComm(hComm, PURGE_RXCLEAR);
// The handle was opened without FILE_FLAG_OVERLAPPED, so this call is synchronous and, with no
// write timeout, returns once the bytes are written; a failed or short write throws.
if (!WriteFile(hComm, WriteBytes, WriteBytes.Length, ref BytesWritten, ref Overlapped_t) || BytesWritten != WriteBytes.Length)
throw new ApplicationException("Comm Port Write Failed");
// Discards anything still waiting in the output queue after WriteFile returns.
PurgeComm(hComm, PURGE_TXCLEAR);
lastError = GetLastError();

}
else
throw new ApplicationException("Comm Port Not Open");
}
#endregion
}
}
