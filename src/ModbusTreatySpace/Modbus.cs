/*
 * Builds serial register request frames for reading holding registers (03), writing one register
 * (06) and writing several (10), and parses the drive's replies into shared fields. Each builder
 * writes the slave address, function code and big-endian fields, appends a CRC16 low byte first,
 * stores the frame in its own DataBuff property and sets ResponseNumber to the reply length to
 * expect. Builders also remember the request's start address, which two Receive overloads copy
 * into ReturnFunctionCoderAddress, so a request must be built before its reply is received.
 * Receive checks the CRC, then fills address, command, register count and values, or sets
 * ModbusError.
 */
using System;
using System.Collections.Generic;

namespace ModbusTreatySpace
{
    /// <summary>
    /// One instance holds both the last built request and the last parsed reply, so requests and
    /// replies are handled one at a time.
    /// </summary>
    public class Modbus
    {

        //从机地址   功能码    数据     CRC校验


        #region MyRegion
        /// <summary>
        /// 功能码
        /// </summary>
        public enum Cmd
        {
            /// <summary>
            /// 读功能
            /// </summary>
            Read = 0x03,

            /// <summary>
            /// 写单个
            /// </summary>
            Write = 0x06,

            /// <summary>
            /// 写多个
            /// </summary>
           WriteMultiple = 0x10
        }

        /// <summary>
        /// 功能码错误
        /// </summary>
        public enum ExceptionCode
        {
            /// <summary>
            /// 无法处理功能码
            /// </summary>
            FunctionCodeError = 0x01,          

            /// <summary>
            /// 操作地址无效
            /// </summary>
            AddressError = 0x02,               
            /// <summary>
            /// 寄存器数量无效
            /// </summary>
            RegistersError = 0x03,             
            /// <summary>
            /// 读写失败
            /// </summary>
            RwError = 0x04
        }
        #endregion
       
        #region 数据发送

        /// <summary>
        /// Function code taken from byte 1 of the last accepted reply.
        /// </summary>
        private CommModel cmd;

        [System.ComponentModel.Description("返回读写命令")]
        public CommModel ReturnCmd
        {
            get { return cmd; }
            set { cmd = value; }
        }

        /// <summary>
        /// Slave address from byte 0 of the last accepted reply; the builders take their own
        /// address parameter and never set this.
        /// </summary>
        private UInt16 machineAddress;

        [System.ComponentModel.Description("返回机器地址")]
        public UInt16 ReturnMachineAddress
        {
            get { return machineAddress; }
            set { machineAddress = value; }
        }

        /// <summary>
        /// Start address of the most recently built request, kept so a reply without an address
        /// field can be tied back to it.
        /// </summary>
        private UInt16 functionCodeAddress;

        /// <summary>
        /// Register address reported for the last reply: read from bytes 2-3 of an 06 or 10 reply,
        /// or copied from functionCodeAddress by the List and plain array Receive overloads.
        /// </summary>
        private UInt16 functionCoderAddress;

        [System.ComponentModel.Description("返回功能码地址")]
        public UInt16 ReturnFunctionCoderAddress
        {
            get { return functionCoderAddress; }
            set { functionCoderAddress = value; }
        }

        /// <summary>
        /// Register count of the last reply; starts at 1 and is replaced by every parsed 03, 06 or
        /// 10 reply.
        /// </summary>
        private UInt16 registersNumber = 1;

        [System.ComponentModel.Description("返回寄存器个数")]
        public UInt16 ReturnRegistersCount
        {
            get { return registersNumber; }
            set { registersNumber = value; }
        }

        private UInt16[] dataBuff = new UInt16[40];

        /// <summary>
        /// Receives parsed register values; ReadRegisterCount never returns more than this array's
        /// length, so a long 03 reply is cut off rather than overrunning it.
        /// </summary>
        private UInt16[] registersValue = new UInt16[125];

        [System.ComponentModel.Description("返回寄存器值")]
        public UInt16[] ReturnRegistersValue
        {
            get { return registersValue; }
            set { registersValue = value; }
        }

        /// <summary>
        /// Length in bytes of the frame last built by one of the three builder methods, CRC
        /// included.
        /// </summary>
        private UInt16 buffNum;
        [System.ComponentModel.Description("获取数据Buff个数")]
        public UInt16 BuffNum
        {
            get { return buffNum; }
            set { buffNum = value; }
        }

        private ModbusError modbusErrorCode; 

        [System.ComponentModel.Description("通信错误")]
        public ModbusError ModbusError
        {
            get { return modbusErrorCode; }
            set { modbusErrorCode = value; }
        }

        /// <summary>
        /// Byte length of the reply expected for the last built request: 8 for 06 and 10 echoes, 2
        /// × count + 5 for 03.
        /// </summary>
        private int responseNum;

        [System.ComponentModel.Description("本帧应返回数据数")]
        public int ResponseNumber
        {
            get { return responseNum; }
        }

        /// <summary>
        /// Each builder allocates a fresh array of exactly buffNum bytes, so a caller holding an
        /// earlier frame keeps it unchanged.
        /// </summary>
        private byte[] dataBuff_03;

        /// <summary>
        /// 读寄存器命令03
        /// </summary>
        /// <param name="machineAddress"></param>
        /// <param name="startAddress"></param>
        /// <param name="registersQuantity"></param>
        public void ReadHoldRegisters_03(UInt16 machineAddress, UInt16 startAddress, UInt16 registersQuantity)
        {
            
            byte[] buff = new byte[8] ;
            // Remembered so a later Receive can report which address a 03 reply belongs to.
            functionCodeAddress = startAddress;
            buff[0] = (byte)machineAddress;
            buff[1] = (byte)Cmd.Read;
            // Address and count go out high byte first; e.g. start address 0x0102 gives bytes 0x01
            // then 0x02.
            buff[2] = (byte)(startAddress >> 8);
            buff[3] = (byte)(startAddress & 0xFF);
            buff[4] = (byte)(registersQuantity >> 8);
            buff[5] = (byte)(registersQuantity & 0xFF);
            // The CRC covers the six header bytes and is appended low byte first, the opposite
            // order to the data fields.
            UInt16 crc = CRC16(ref buff, 6);
            buff[6] = (byte)(crc & 0xFF);
            buff[7] = (byte)(crc >> 8);

            buffNum = 8;
            // The reply is address, function code, byte count, two bytes per register and two CRC
            // bytes: reading 2 registers expects 2 × 2 + 5 = 9 bytes.
            responseNum = (2 * registersQuantity) + 5;
            dataBuff_03 = new byte[buffNum];
            Array.Copy(buff, dataBuff_03, buffNum);
        }

        /// <summary>
        /// 写单个寄存器06
        /// </summary>
        /// <param name="machineAddress"></param>
        /// <param name="startAddress"></param>
        /// <param name="registersValue"></param>
        public void WriteSingleRegister_06(UInt16 machineAddress, UInt16 startAddress, UInt16 registersValue)
        {
            byte[] buff = new byte[8];
            functionCodeAddress = startAddress;

            buff[0] = (byte)machineAddress;
            buff[1] = (byte)Cmd.Write;
            buff[2] = (byte)(startAddress >> 8);
            buff[3] = (byte)(startAddress & 0xFF);
            // Bytes 4-5 carry the value to write instead of a register count.
            buff[4] = (byte)(registersValue >> 8);
            buff[5] = (byte)(registersValue & 0xFF);
            UInt16 crc = CRC16(ref buff, 6);
            buff[6] = (byte)(crc & 0xFF);
            buff[7] = (byte)(crc >> 8);

            buffNum = 8;
            // A single write is answered with an echo of the same eight bytes, so eight are
            // expected.
            responseNum = 8;
            dataBuff_06 = new byte[buffNum];
            Array.Copy(buff, dataBuff_06, buffNum);
        }

        private byte[] dataBuff_06;

        private byte[] dataBuff_10;

        [System.ComponentModel.Description("03命令帧数据")]
        public byte[] DataBuff_03
        {
            get { return dataBuff_03; }
        }

        [System.ComponentModel.Description("06命令帧数据")]
        public byte[] DataBuff_06
        {
            get { return dataBuff_06; }
        }

        [System.ComponentModel.Description("10命令帧数据")]
        public byte[] DataBuff_10
        {
            get { return dataBuff_10; }
        }
        /// <summary>
        /// 多个数据写入10命令
        /// </summary>
        public void WriteMultipleRegisters_10(UInt16 machineAddress, UInt16 startAddress, UInt16 registersNumber, UInt16[] registersValue)
        {
            // With the header at 0-6, data from 7 and two CRC bytes, 9 + 2 × registersNumber must
            // not exceed 132, so at most 61 registers fit; more throws IndexOutOfRangeException.
            byte[] buff = new byte[132];
            UInt16 crc;
            // Byte count of the data; e.g. 2 registers give 4 bytes.
            UInt16 quantity = (UInt16)(2 * registersNumber);
            functionCodeAddress = startAddress;

            buff[0] = (byte)machineAddress;
            buff[1] = (byte)Cmd.WriteMultiple;
            buff[2] = (byte)(startAddress >> 8);
            buff[3] = (byte)(startAddress & 0xFF);
            buff[4] = (byte)(registersNumber >> 8);
            buff[5] = (byte)(registersNumber & 0xFF);
            // The byte count is a single-byte field at offset 6, so only its low byte is written.
            buff[6] = (byte)(quantity & 0xFF);
            for (int i = 0; i < registersNumber; i++)
            {
                // Each register goes out high byte first, starting right after the byte count.
                buff[7 + (2 * i)] = (byte)(registersValue[i] >> 8);
                buff[8 + (2 * i)] = (byte)(registersValue[i] & 0xFF);
            }
            // For 2 registers the CRC covers 4 + 7 = 11 bytes and lands at offsets 11 and 12,
            // giving a 13-byte frame.
            crc = CRC16(ref buff, (UInt16)(quantity + 7));
            buff[7 + quantity] = (byte)(crc & 0xFF);
            buff[8 + quantity] = (byte)(crc >> 8);
            buffNum = (UInt16)(9 + quantity);
            dataBuff_10 = new byte[buffNum];
            // The reply to a multiple write echoes address, start and count in 8 bytes, not the
            // data.
            responseNum = 8;
            Array.Copy(buff,dataBuff_10, buffNum);
        }

        /// <summary>
        /// Modbus CRC16: start at 0xFFFF, XOR each byte into the low byte, then shift right eight
        /// times, XORing 0xA001 whenever a 1 bit drops out. Only the first Length bytes are read
        /// and Data is never assigned despite ref.
        /// </summary>
        public UInt16 CRC16(ref byte[] Data, UInt16 Length)
        {
            UInt16 CRC = 0xFFFF;
            UInt16 temp;
            for (int i = 0; i < Length; i++ )
            {
                // Only the low half takes the byte; e.g. from 0xFFFF, byte 0x01 gives 0xFFFE
                // before the shifts.
                temp = (UInt16)(CRC & 0xFF);
                temp ^= Data[i];
                CRC = (UInt16)((CRC & 0xFF00) + temp);
                for (int j = 0; j < 8; j++)
                {
                    // 0xA001 is the bit-reversed form of polynomial 0x8005, which suits the right
                    // shift.
                    if ((CRC & 0x0001) == 0x0001)
                    {
                        CRC >>= 1;
                        CRC ^= 0xa001;
                    }
                    else
                        CRC >>= 1;
                }
            }
            // Running this over a frame that already ends with its low-byte-first CRC yields 0,
            // which is how Receive checks replies.
            return CRC;
        }

        /// <summary>
        /// Same calculation over every byte of the array.
        /// </summary>
        public UInt16 CRC16(byte[] Data)
        {
            UInt16 CRC = 0xFFFF;
            UInt16 temp;
            UInt16 len = (UInt16)Data.Length;
            for (int i = 0; i < len; i++)
            {
                temp = (UInt16)(CRC & 0xFF);
                temp ^= Data[i];
                CRC = (UInt16)((CRC & 0xFF00) + temp);
                for (int j = 0; j < 8; j++)
                {
                    if ((CRC & 0x0001) == 0x0001)
                    {
                        CRC >>= 1;
                        CRC ^= 0xa001;
                    }
                    else
                        CRC >>= 1;
                }
            }
            return CRC;
        }

        /// <summary>
        /// Same calculation over every byte of a list, used by the List overload of Receive.
        /// </summary>
        public UInt16 CRC16(List<byte> Data)
        {
            UInt16 CRC = 0xFFFF;
            UInt16 temp;
            int len = Data.Count;
            for (int i = 0; i < len; i++)
            {
                temp = (UInt16)(CRC & 0xFF);
                temp ^= Data[i];
                CRC = (UInt16)((CRC & 0xFF00) + temp);
                for (int j = 0; j < 8; j++)
                {
                    if ((CRC & 0x0001) == 0x0001)
                    {
                        CRC >>= 1;
                        CRC ^= 0xa001;
                    }
                    else
                        CRC >>= 1;
                }
            }
            return CRC;
        }

        /// <summary>
        /// Builds a request into the caller's sendBuff instead of the class's own frame arrays;
        /// sendBuff must have room for the frame plus two CRC bytes. On return sendNum is the full
        /// length, e.g. 6 header bytes + 2 = 8 for a 03 or 06 request.
        /// </summary>
        public void send(byte[] sendBuff, ref UInt16 sendNum, UInt16 slaverAddr, UInt16 cmd, UInt16 dataAddr, UInt16[] dataBuff, UInt16 dataNum)
        {
            UInt16 crc;
            switch (cmd)
            {
                case (UInt16)Cmd.Read:
                    {
                        sendBuff[0] = (byte)slaverAddr;
                        sendBuff[1] = (byte)cmd;
                        sendBuff[2] = (byte)(dataAddr >> 8);
                        sendBuff[3] = (byte)(dataAddr);
                        sendBuff[4] = (byte)(dataNum >> 8);
                        sendBuff[5] = (byte)(dataNum);
                        sendNum = 6;
                        // Same expected reply length as ReadHoldRegisters_03.
                        responseNum = (2 * dataNum) + 5;
                    }
                    break;
                case (UInt16)Cmd.Write:
                    {
                        sendBuff[0] = (byte)slaverAddr;
                        sendBuff[1] = (byte)cmd;
                        sendBuff[2] = (byte)(dataAddr >> 8);
                        sendBuff[3] = (byte)(dataAddr);
                        // Only dataBuff[0] is sent; dataNum plays no part in a single write.
                        sendBuff[4] = (byte)(dataBuff[0] >> 8);
                        sendBuff[5] = (byte)(dataBuff[0]);
                        sendNum = 6;
                        responseNum = 8;
                    }
                    break;
                case (UInt16)Cmd.WriteMultiple:
                    {
                        sendBuff[0] = (byte)slaverAddr;
                        sendBuff[1] = (byte)cmd;
                        sendBuff[2] = (byte)(dataAddr >> 8);
                        sendBuff[3] = (byte)(dataAddr);
                        // Bytes 4-5 hold the register count dataNum, byte 6 the byte count
                        // 2 × dataNum, and register values follow high byte first from offset 7.
                        sendBuff[4] = (byte)(dataNum >> 8);
                        sendBuff[5] = (byte)(dataNum & 0xFF);
                        sendBuff[6] = (byte)((2 * dataNum) & 0xFF);
                        for (int i = 0; i < dataNum; i++)
                        {
                            sendBuff[7 + (2 * i)] = (byte)(dataBuff[i] >> 8);
                            sendBuff[8 + (2 * i)] = (byte)(dataBuff[i]);
                        }
                        sendNum = (UInt16)(7 + (2 * dataNum));
                        responseNum = 8;
                    }
                    break;
                // An unknown cmd writes nothing, so the CRC below is taken over the first sendNum
                // bytes exactly as the caller passed them.
                default:
                    break;
            }
            // The CRC goes right after the frame, low byte first, and the two increments count
            // those bytes into sendNum.
            crc = CRC16(ref sendBuff, sendNum);
            sendBuff[sendNum] = (byte)crc;
            sendBuff[sendNum + 1] = (byte)(crc >> 8);
            sendNum++;
            sendNum++;
        }
        #endregion

        #region 数据接收
        /// <summary>
        /// Turns a 03 reply's byte count into a register count limited by the bytes present and by
        /// registersValue's size. E.g. byte count 4 with 4 data bytes available gives 2; byte count
        /// 6 with the same 4 bytes still gives 2; negative availability counts as 0.
        /// </summary>
        private UInt16 ReadRegisterCount(int byteCount, int availableBytes)
        {
            int count = Math.Min(byteCount, Math.Max(availableBytes, 0)) / 2;
            return (UInt16)Math.Min(count, registersValue.Length);
        }

        /// <summary>
        /// Parses num bytes of serialbuff, which must end with the reply's CRC; unlike the other
        /// overloads it leaves functionCoderAddress unchanged for a 03 reply.
        /// </summary>
        public void Receive(ref byte[] serialbuff, UInt16 num)
        {
            UInt16 td = CRC16(ref serialbuff, num);
            // A zero remainder means the frame and its trailing CRC agree.
            if (td == 0x00)
            {
                // Cleared first so a good frame replaces any earlier error.
                modbusErrorCode = ModbusError.ExceptionNull;
                // A frame under three bytes has no room for a byte count or address field; its
                // first byte is stored as the error value.
                if (num < 3)
                {
                    modbusErrorCode = (ModbusError)serialbuff[0];
                    return;
                }
                machineAddress = (serialbuff[0]);
                cmd = (CommModel)serialbuff[1];
                // An exception reply sets the function code's high bit and holds the exception
                // code in byte 2.
                if ((serialbuff[1] & 0x80) != 0)
                {
                    modbusErrorCode = (ModbusError)serialbuff[2];
                    return;
                }
                // 06 and 10 replies need bytes 2-5, so shorter ones stop after address and command
                // are stored.
                if (cmd != CommModel.Read_03 && num < 6)
                {
                    return;
                }
                switch (cmd)
                {
                    case CommModel.Read_03:
                        {
                            // Subtracting 5 leaves the data bytes between the 3-byte header and
                            // the CRC; e.g. a 9-byte reply has 4, so 2 registers.
                            registersNumber = ReadRegisterCount(serialbuff[2], num - 5);
                            for (int i = 0; i < registersNumber; i++)
                            {
                                // Registers arrive high byte first from offset 3.
                                registersValue[i] = (UInt16)((serialbuff[3 + (2 * i)] << 8) + serialbuff[4 + (2 * i)]);
                            }
                        }
                        break;
                    case CommModel.Write_06:
                        {
                            registersNumber = 1;   
                            // The 06 echo holds the written address in bytes 2-3 and the value in
                            // 4-5.
                            functionCoderAddress = (UInt16)((serialbuff[2] << 8) + serialbuff[3]);    
                            registersValue[0] = (UInt16)((serialbuff[4] << 8) + serialbuff[5]); 
                        }
                        break;
                    case CommModel.WriteMultiple_10:   
                        {
                            // A 10 reply carries the count of registers written, not their values,
                            // so registersValue keeps its previous contents.
                            registersNumber = (UInt16)((serialbuff[4]<<8)+ serialbuff[5]);     
                            functionCoderAddress = (UInt16)((serialbuff[2] << 8) + serialbuff[3]);   
                        }
                        break;
                    default:
                        break;
                }

            }
            else
            {
                // On a CRC mismatch every parsed field from the previous reply stays in place.
                modbusErrorCode = ModbusError.ExceptionCrc;
            }                     
        }

        /// <summary>
        /// Same parsing as the array overload, for a list holding the whole reply, CRC included.
        /// </summary>
        public void Receive(List<byte> serialbuff)
        {
            UInt16 td;
            int num = serialbuff.Count;
            td = CRC16(serialbuff);
            if (td == 0x00)
            {
                modbusErrorCode = ModbusError.ExceptionNull;
                if (num < 3)
                {
                    modbusErrorCode = (ModbusError)serialbuff[0];
                    return;
                }
                machineAddress = (serialbuff[0]);
                // Set before parsing, so a 03 reply, which has no address field, reports the start
                // address of the last built request.
                ReturnFunctionCoderAddress = functionCodeAddress;
                cmd = (CommModel)serialbuff[1];
                // An exception reply sets the function code's high bit and holds the exception
                // code in byte 2.
                if ((serialbuff[1] & 0x80) != 0)
                {
                    modbusErrorCode = (ModbusError)serialbuff[2];
                    return;
                }
                if (cmd != CommModel.Read_03 && num < 6)
                {
                    return;
                }
                switch (cmd)
                {
                    case CommModel.Read_03:
                        {
                            registersNumber = ReadRegisterCount(serialbuff[2], num - 5);
                            for (int i = 0; i < registersNumber; i++)
                            {
                                registersValue[i] = (UInt16)((serialbuff[3 + (2 * i)] << 8) + serialbuff[4 + (2 * i)]);
                            }
                        }
                        break;
                    case CommModel.Write_06:
                        {
                            registersNumber = 1;          
                            ReturnFunctionCoderAddress = (UInt16)((serialbuff[2] << 8) + serialbuff[3]);          
                            registersValue[0] = (UInt16)((serialbuff[4] << 8) + serialbuff[5]);        
                        }
                        break;
                    case CommModel.WriteMultiple_10:      
                        {
                            registersNumber = (UInt16)((serialbuff[4] << 8) + serialbuff[5]);             
                            ReturnFunctionCoderAddress = (UInt16)((serialbuff[2] << 8) + serialbuff[3]);  
                        }
                        break;
                    default:
                        break;
                }

            }
            else
            {
                modbusErrorCode = ModbusError.ExceptionCrc;
            }
        }

        /// <summary>
        /// Parses a reply with no CRC check; the whole array counts as the frame.
        /// </summary>
        public void Receive(byte[] serialbuff)
        {
            int num = serialbuff.Length;
            modbusErrorCode = ModbusError.ExceptionNull;
            if (num < 3)
            {
                modbusErrorCode = (ModbusError)serialbuff[0];
                return;
            }
            machineAddress = (serialbuff[0]);
            ReturnFunctionCoderAddress = functionCodeAddress;
            cmd = (CommModel)serialbuff[1];
            // An exception reply sets the function code's high bit and holds the exception
            // code in byte 2.
            if ((serialbuff[1] & 0x80) != 0)
            {
                modbusErrorCode = (ModbusError)serialbuff[2];
                return;
            }
            if (cmd != CommModel.Read_03 && num < 6)
            {
                return;
            }
            switch (cmd)
            {
                case CommModel.Read_03:
                    {
                        // No CRC is expected at the end here, so only the three header bytes are
                        // subtracted: a 7-byte array with byte count 4 gives 2 registers.
                        registersNumber = ReadRegisterCount(serialbuff[2], num - 3);
                        for (int i = 0; i < registersNumber; i++)
                        {
                            registersValue[i] = (UInt16)((serialbuff[3 + (2 * i)] << 8) + serialbuff[4 + (2 * i)]);
                        }
                    }
                    break;
                case CommModel.Write_06:
                    {
                        registersNumber = 1;          
                        ReturnFunctionCoderAddress = (UInt16)((serialbuff[2] << 8) + serialbuff[3]);          
                        registersValue[0] = (UInt16)((serialbuff[4] << 8) + serialbuff[5]);        
                    }
                    break;
                case CommModel.WriteMultiple_10:      
                    {
                        registersNumber = (UInt16)((serialbuff[4] << 8) + serialbuff[5]);             
                        ReturnFunctionCoderAddress = (UInt16)((serialbuff[2] << 8) + serialbuff[3]);  
                    }
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
