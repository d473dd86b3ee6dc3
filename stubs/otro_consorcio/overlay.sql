-- stubs/otro_consorcio/overlay.sql: loaded by start.sh (beside it) over database telrevio_oc, which has
-- db/ loaded: makes it C02, "the other consortium" of the seed (01GN C02, 02GN OC and group OCG in
-- db/80_hacienda.sql), whose server this instance is. Here the prefix OC and the group OCG are its
-- own, so nothing of them is sent on to another consortium. It gets station OC01 (a copy of EST02)
-- with one ticket, serial OC0000000001: a quiniela 07 for 10.00 on its lottery LOC1 yesterday, whose
-- result 07-15-23 makes it a winner (first prize, 60 per unit: 600.00; 20_tickets.sql computes it).

update reg9002 set descr_9002 = 'CONSORCIO OTRO' where compania_9002 = 'WELRATEC';
delete from reg01gn where compania_01gn = 'WELRATEC' and consorcio_a_01gn = 'C02';
delete from reg02gn where compania_02gn = 'WELRATEC' and consorcio_a_02gn = 'C02';
update reg9007b set consorcio_a_9007b = '', descr_9007b = 'GRUPO OCG DEL CONSORCIO OTRO'
 where compania_9007b = 'WELRATEC' and grupo_9007b = 'OCG';

insert into reg9005
select (jsonb_populate_record(e, '{"estacion_9005": "OC01", "descr_9005": "ESTACION OC01"}')).* from reg9005 e
 where e.compania_9005 = 'WELRATEC' and e.estacion_9005 = 'EST02';
insert into reg9008c
select (jsonb_populate_record(c, '{"grupo_9008c": "OCG"}')).* from reg9008c c
 where c.compania_9008c = 'WELRATEC' and c.grupo_9008c = 'GR1';

select iticket(p_compania => 'WELRATEC', p_estacion => 'OC01', p_sec => 'ST', p_doc => '000000000001',
    p_fecha_act => current_date - interval '14 hours', p_fecha_juego => current_date - 1, p_loteria => 'LOC1',
    p_n_sorteo => 1, p_serial => 'OC0000000001', p_serial_g => '', p_tipo => 'TK', p_cliente => '', p_hora => '100000',
    p_reimpreso => '', p_numero_jugada => 1, p_precio_quini => 1, p_cant_quini => 1,
    p_q => 10, p_p => 0, p_t => 0, p_td => 0, p_p3c => 0, p_p3d => 0, p_p4c => 0, p_p4d => 0, p_cd => 0, p_pd => 0,
    p_l04 => 0, p_l05 => 0, p_l06 => 0, p_l07 => 0, p_l08 => 0, p_s6 => 0, p_cc => 0, p_jp => 0, p_qe => 0, p_pe => 0,
    p_pd_e => 0, p_te => 0, p_td_e => 0, p_be => 0, p_se => 0, p_bm => 0, p_bc => 0, p_bi => 0,
    p_total => 10, p_efectivo => 10, p_ganara => 0, p_usuario => 'U02', p_fecha_cre => current_date - interval '14 hours');
select iqui('WELRATEC', 'OC01', 'ST', '000000000001', '', current_date - 1, 0, 'LOC1', 7, 0, 10);

insert into reg9021 (compania_9021, loteria_9021, fecha_9021, sorteo_9021, premio_01_9021, premio_02_9021, premio_03_9021,
                     premio_04_9021, premio_05_9021, premio_06_9021, premio_07_9021, premio_08_9021, premio_09_9021,
                     premio_10_9021, fecha_mod_9021)
values ('WELRATEC', 'LOC1', current_date - interval '12 hours', 1, 7, 15, 23, 0, 0, 0, 0, 0, 0, 0, current_date - interval '12 hours');

-- The group's last draw is that one (IT sells the next: Grupo_Lot_Activo).
insert into reg9007k (compania_9007k, grupo_9007k, n_sorteo_9007k, fecha_9007k)
values ('WELRATEC', 'OCG', 1, current_date - interval '12 hours');
-- Its own rule for LOC1: at most 10 of a quiniela number in a ticket (another consortium's sale over
-- it is refused here, and voided there).
update reg9000w set jugada_max_qui_9000w = 10 where compania_9000w = 'WELRATEC' and loteria_9000w = 'LOC1';
